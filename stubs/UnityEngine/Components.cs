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
		public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
		public void GetComponents<T>(List<T> results) { m_gameObject.GetComponents(results); }
		public Component[] GetComponents(Type type) { return m_gameObject.GetComponents(type); }
		public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }
		public T GetComponentInParent<T>(bool includeInactive) { return m_gameObject.GetComponentInParent<T>(includeInactive); }

		public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName) { m_gameObject.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object parameter) { m_gameObject.BroadcastMessage(methodName, parameter); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { m_gameObject.BroadcastMessage(methodName, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { m_gameObject.BroadcastMessage(methodName, parameter, options); }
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

		public bool isActiveAndEnabled { get { return m_enabled && m_gameObject.activeInHierarchy; } }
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

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		/// <summary>Starts the IEnumerator method of that name (any access, inherited too); StopCoroutine(string) stops it.</summary>
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo method = Host.FindMethod(GetType(), methodName, value != null);
			if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}

			Coroutine coroutine = StartCoroutine((IEnumerator)method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { value }));
			if (coroutine != null)
			{
				coroutine.m_methodName = methodName;
			}

			return coroutine;
		}

		public void StopCoroutine(Coroutine routine) { Host.StopCoroutines(c => c == routine); }
		public void StopCoroutine(IEnumerator routine) { Host.StopCoroutines(c => c.m_owner == this && c.m_routine == routine); }
		public void StopCoroutine(string methodName) { Host.StopCoroutines(c => c.m_owner == this && c.m_methodName == methodName); }
		public void StopAllCoroutines() { Host.StopCoroutines(c => c.m_owner == this); }

		/// <summary>Calls the method of that name after time seconds of game time (in Host.Frame), while this behaviour lives.</summary>
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.s_invokes.Add(new Host.Invocation { m_owner = this, m_methodName = methodName, m_due = Time.time + time, m_repeat = repeatRate, m_frame = Time.frameCount });
		}

		public void CancelInvoke() { Host.s_invokes.RemoveAll(i => i.m_owner == this); }
		public void CancelInvoke(string methodName) { Host.s_invokes.RemoveAll(i => i.m_owner == this && i.m_methodName == methodName); }
		public bool IsInvoking() { return Host.s_invokes.Exists(i => i.m_owner == this); }
		public bool IsInvoking(string methodName) { return Host.s_invokes.Exists(i => i.m_owner == this && i.m_methodName == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		internal Vector3 m_localPosition = Vector3.zero;
		internal Quaternion m_localRotation = Quaternion.identity;
		internal Vector3 m_localScale = Vector3.one;

		internal Transform()
		{
		}

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
		public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		public Vector3 lossyScale { get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); } }

		public Vector3 TransformPoint(Vector3 point)
		{
			return position + rotation * Vector3.Scale(lossyScale, point);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			return Vector3.Scale(Divide(lossyScale), Quaternion.Inverse(rotation) * (point - position));
		}

		static Vector3 Divide(Vector3 scale)
		{
			return new Vector3(scale.x == 0f ? 0f : 1f / scale.x, scale.y == 0f ? 0f : 1f / scale.y, scale.z == 0f ? 0f : 1f / scale.z);
		}

		/// <summary>As SetParent(value, true): the world position, rotation and scale stay.</summary>
		public Transform parent { get { return m_parent; } set { SetParent(value, true); } }

		public Transform root { get { return m_parent == null ? this : m_parent.root; } }
		public int childCount { get { return m_children.Count; } }

		public void SetParent(Transform parent) { SetParent(parent, true); }

		public void SetParent(Transform parent, bool worldPositionStays)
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

			Link(parent, worldPositionStays);
			Host.Sync(m_gameObject);
		}

		internal void Link(Transform parent, bool worldPositionStays)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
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
				rotation = worldRotation;
				m_localScale = parent == null ? worldScale : Vector3.Scale(worldScale, Divide(parent.lossyScale));
			}
		}

		public Transform GetChild(int index) { return m_children[index]; }
		public int GetSiblingIndex() { return m_parent == null ? 0 : m_parent.m_children.IndexOf(this); }

		public bool IsChildOf(Transform parent)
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
		public Transform Find(string name)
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

		public Transform FindChild(string name) { return Find(name); }

		public void DetachChildren()
		{
			foreach (Transform child in m_children.ToArray())
			{
				child.SetParent(null, true);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return m_children.ToArray().GetEnumerator();
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_seconds;

		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>Without animation data every state lasts 0 seconds.</summary>
	public sealed class Animator : Behaviour
	{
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
