// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour, Transform and the engine's other component and asset types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }

		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return m_gameObject.m_components.Find(c => c.GetType().Name == type || c.GetType().FullName == type); }
		public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName, SendMessageOptions options) { m_gameObject.SendMessage(methodName, options); }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;

		/// <summary>Switching it on an active object sends OnEnable/OnDisable.</summary>
		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				m_enabled = value;
				if (this is MonoBehaviour)
				{
					Host.SyncBehaviour((MonoBehaviour)this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;
		internal bool m_started;
		internal bool m_enableSent;

		/// <summary>Runs the routine to its first yield at once; it then goes on in Host.Frame until it ends, is stopped, or its object is destroyed or deactivated.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null)
			{
				throw new NullReferenceException("routine is null");
			}

			if (!m_gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}

			Coroutine coroutine = new Coroutine(this, routine);
			Host.s_coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		/// <summary>Starts the IEnumerator method of that name (any access, inherited too).</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = Host.FindMethod(GetType(), methodName, false);
			if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}

			return StartCoroutine((IEnumerator)method.Invoke(this, null));
		}

		/// <summary>Stops every coroutine this behaviour runs.</summary>
		public void StopAllCoroutines()
		{
			Host.StopCoroutines(c => c.m_owner == this);
		}

		/// <summary>Calls the method of that name after time seconds of game time (in Host.Frame), while this behaviour lives.</summary>
		public void Invoke(string methodName, float time)
		{
			Host.s_invokes.Add(new Host.Invocation { m_owner = this, m_methodName = methodName, m_due = Time.time + time, m_frame = Time.frameCount });
		}

		public void CancelInvoke(string methodName) { Host.s_invokes.RemoveAll(i => i.m_owner == this && i.m_methodName == methodName); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		internal Vector3 m_localPosition = Vector3.zero;
		internal Vector3 m_localScale = Vector3.one;

		internal Transform()
		{
		}

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

		/// <summary>World position and scale: nothing rotates, so only the parents' positions and scales count.</summary>
		internal Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.position + Vector3.Scale(m_parent.lossyScale, m_localPosition); }
			set { m_localPosition = m_parent == null ? value : Vector3.Scale(Divide(m_parent.lossyScale), value - m_parent.position); }
		}

		/// <summary>
		/// In this stub lossyScale and position are internal, so game code can't reach them; in
		/// Unity both are public.
		/// </summary>
		internal Vector3 lossyScale { get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); } }

		static Vector3 Divide(Vector3 scale)
		{
			return new Vector3(scale.x == 0f ? 0f : 1f / scale.x, scale.y == 0f ? 0f : 1f / scale.y, scale.z == 0f ? 0f : 1f / scale.z);
		}

		/// <summary>The world position and scale stay.</summary>
		public Transform parent { get { return m_parent; } set { SetParent(value); } }

		public int childCount { get { return m_children.Count; } }

		void SetParent(Transform parent)
		{
			if (m_gameObject.m_isAsset)
			{
				Debug.LogError("Setting the parent of a transform which resides in a Prefab Asset is disabled to prevent data corruption (GameObject: '" + name + "').");
				return;
			}

			if (parent == m_parent)
			{
				return;
			}

			if (parent != null && parent.IsChildOf(this))
			{
				Debug.LogError("Cannot make '" + name + "' a child of itself or of its own child.");
				return;
			}

			Link(parent, true);
			Host.Sync(m_gameObject);
		}

		internal void Link(Transform parent, bool worldPositionStays)
		{
			Vector3 worldPosition = position;
			Vector3 worldScale = lossyScale;
			if (m_parent != null)
			{
				m_parent.m_children.Remove(this);
			}

			m_parent = parent;
			if (parent != null)
			{
				parent.m_children.Add(this);
			}

			if (worldPositionStays)
			{
				position = worldPosition;
				m_localScale = parent == null ? worldScale : Vector3.Scale(worldScale, Divide(parent.lossyScale));
			}
		}

		public Transform GetChild(int index) { return m_children[index]; }

		bool IsChildOf(Transform parent)
		{
			for (Transform t = this; t != null; t = t.m_parent)
			{
				if (t == parent)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>A child by name, or a descendant by path ("a/b"); inactive ones too.</summary>
		public Transform FindChild(string name)
		{
			Transform current = this;
			foreach (string part in name.Split('/'))
			{
				current = current.m_children.Find(c => c.name == part);
				if (current == null)
				{
					return null;
				}
			}

			return current;
		}

		public void DetachChildren()
		{
			foreach (Transform child in m_children.ToArray())
			{
				child.SetParent(null);
			}
		}

		public IEnumerator GetEnumerator()
		{
			// This enumerates a copy of the children taken when the loop starts, so reparenting or
			// destroying children inside a foreach changes nothing in that loop. Unity's
			// enumerator instead walks the live child list by index.
			return m_children.ToArray().GetEnumerator();
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float m_seconds;

		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame
	{
	}

	/// <summary>Without animation data every state lasts 0 seconds.</summary>
	public sealed class Animator : Behaviour
	{
		/// <summary>
		/// Play does nothing in this stub, unlike Unity, where it switches the Animator to the
		/// named state.
		/// </summary>
		public void Play(string stateName)
		{
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo();
		}
	}

	public struct AnimatorStateInfo
	{
		public float length { get { return 0f; } }
	}

	public sealed class AudioListener : Behaviour
	{
	}

	public sealed class Light : Behaviour
	{
	}

	public sealed class AnimationClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public sealed class Texture2D : Texture
	{
	}

	public sealed class Material : Object
	{
	}
}
