// Stand-in for the Unity engine: UnityEngine.Object (Unity's null test, Instantiate, Destroy, Find) and GameObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		private string m_name = string.Empty;
		internal bool m_destroyed;
		internal bool m_destroying;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		/// <summary>A destroyed object counts as null, as in Unity.</summary>
		public static implicit operator bool(Object exists)
		{
			return (object)exists != null && !exists.m_destroyed;
		}

		public static bool operator ==(Object x, Object y)
		{
			if ((object)x == null)
			{
				return (object)y == null || y.m_destroyed;
			}

			if ((object)y == null)
			{
				return x.m_destroyed;
			}

			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			if (other != null && !(other is Object))
			{
				return false;
			}

			return this == (Object)other;
		}

		public override int GetHashCode()
		{
			return RuntimeHelpers.GetHashCode(this);
		}

		/// <summary>The copy keeps the original's world position; with a parent, its local position under that parent.</summary>
		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent); }

		/// <summary>Destroyed at the end of the frame (Host.Frame).</summary>
		public static void Destroy(Object obj) { Host.QueueDestroy(obj); }

		/// <summary>The stand-in never unloads a scene, so every object already outlives scene loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		public static T FindObjectOfType<T>() where T : Object { T[] found = FindObjectsOfType<T>(); return found.Length > 0 ? found[0] : null; }

		/// <summary>Objects and components of the scene whose GameObject is active in the hierarchy; never assets.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Host.s_objects)
			{
				if (go.activeInHierarchy)
				{
					found.AddRange(go.GetComponents<T>());
				}
			}

			return found.ToArray();
		}

		static Object Clone(Object original, Transform parent)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}

			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> sources = new List<Component>();
			GameObject root = CopyTree(source, map, sources);
			foreach (Component c in sources)
			{
				CopyFields(c, map[c], map, 0);
			}

			root.name = source.name + "(Clone)";
			if (parent != null)
			{
				root.transform.Link(parent, false);
			}
			else
			{
				// Only the position is carried over here. Unity's Instantiate also gives the copy
				// the original's world rotation.
				root.transform.m_localPosition = source.transform.position;
			}

			Host.Sync(root);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<Component> sources)
		{
			GameObject go = new GameObject(source.name);
			go.m_activeSelf = source.m_activeSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.m_localPosition = source.transform.m_localPosition;
			go.transform.m_localScale = source.transform.m_localScale;
			foreach (Component c in source.m_components)
			{
				if (c is Transform)
				{
					continue;
				}

				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour)
				{
					((Behaviour)copy).m_enabled = ((Behaviour)c).m_enabled;
				}

				go.Attach(copy);
				map[c] = copy;
				sources.Add(c);
			}

			foreach (Transform child in source.transform.m_children)
			{
				GameObject copy = CopyTree(child.gameObject, map, sources);
				copy.transform.m_parent = go.transform;
				go.transform.m_children.Add(copy.transform);
			}

			return go;
		}

		/// <summary>Copies what Unity serializes: public or [SerializeField] fields, not [NonSerialized], readonly or of a type Unity does not serialize.</summary>
		static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = source.GetType(); t != null && t != typeof(object) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Copyable(f.FieldType))
					{
						f.SetValue(target, CopyValue(f.GetValue(source), f.FieldType, map, depth));
					}
				}
			}
		}

		static bool Copyable(Type t)
		{
			if (t.IsArray)
			{
				// A List nested in an array or in a List passes this check and gets copied. Unity
				// does not serialize nested containers, so there such a field would be left out of
				// the copy.
				return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Copyable(t.GetElementType());
			}

			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				return Copyable(t.GetGenericArguments()[0]);
			}

			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
			{
				return true;
			}

			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? string.Empty).StartsWith("System");
		}

		/// <summary>A serializable struct of the game's is copied field by field, as a class is.</summary>
		static object CopyValue(object value, Type type, Dictionary<Object, Object> map, int depth)
		{
			if (type.IsValueType && !type.IsPrimitive && !type.IsEnum && type.Assembly != typeof(Object).Assembly && type.IsDefined(typeof(SerializableAttribute), false))
			{
				object copy = Activator.CreateInstance(type);
				CopyFields(value, copy, map, depth + 1);
				return copy;
			}

			if (value == null || type.IsValueType || value is string)
			{
				return value;
			}

			if (value is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			}

			if (type.IsArray)
			{
				Array array = (Array)value;
				Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					copy.SetValue(CopyValue(array.GetValue(i), type.GetElementType(), map, depth), i);
				}

				return copy;
			}

			if (value is IList)
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					list.Add(CopyValue(item, type.GetGenericArguments()[0], map, depth));
				}

				return list;
			}

			if (depth >= 10)
			{
				return null;
			}

			object instance;
			try
			{
				instance = Activator.CreateInstance(value.GetType(), true);
			}
			catch (MissingMethodException)
			{
				instance = RuntimeHelpers.GetUninitializedObject(value.GetType());
			}

			CopyFields(value, instance, map, depth + 1);
			return instance;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_isAsset;
		private readonly Transform m_transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			m_transform = new Transform();
			Attach(m_transform);
			Host.s_objects.Add(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type type in components)
			{
				AddComponent(type);
			}
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_activeSelf; } }

		public bool activeInHierarchy
		{
			get { return m_activeSelf && !m_isAsset && !m_destroyed && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Awake/OnEnable or OnDisable reach the behaviours whose object changes state in the hierarchy.</summary>
		public void SetActive(bool value)
		{
			m_activeSelf = value;
			Host.Sync(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			if (c is MonoBehaviour)
			{
				Host.SyncBehaviour((MonoBehaviour)c);
			}

			return c;
		}

		internal void Attach(Component c)
		{
			c.m_gameObject = this;
			m_components.Add(c);
			if (c is MonoBehaviour)
			{
				Host.s_behaviours.Add((MonoBehaviour)c);
			}
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components)
			{
				if (c is T)
				{
					return (T)(object)c;
				}
			}

			return default(T);
		}

		internal T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in m_components)
			{
				if (c is T)
				{
					found.Add((T)(object)c);
				}
			}

			return found.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

		internal T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] found = GetComponentsInChildren<T>(includeInactive);
			return found.Length > 0 ? found[0] : default(T);
		}

		/// <summary>Depth first from this object; objects inactive in the hierarchy only with includeInactive.</summary>
		internal T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Host.Tree(this))
			{
				if (includeInactive || go.activeInHierarchy)
				{
					found.AddRange(go.GetComponents<T>());
				}
			}

			return found.ToArray();
		}

		/// <summary>An active scene object by name.</summary>
		public static GameObject Find(string name)
		{
			// The name is matched literally here, so a name containing '/' finds only an object
			// named exactly that. Unity's GameObject.Find treats '/' as a path through the
			// hierarchy.
			return Host.s_objects.Find(go => go.activeInHierarchy && go.name == name);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		/// <summary>Calls the method of that name (any access, inherited too, 0 or 1 parameter) on every MonoBehaviour of this object, if it is active.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Host.Deliver(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}
}
