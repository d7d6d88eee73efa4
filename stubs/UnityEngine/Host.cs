// Stand-in for the Unity engine: the player loop that the host drives (Host), coroutines, and asset bundles of host-registered prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What Unity's player does, called by the host (tests, the example): Frame advances one frame,
	/// RegisterAsset puts a prefab into a bundle, ApplicationPause/Quit send the application messages,
	/// Reset clears everything between tests.
	/// </summary>
	public static class Host
	{
		internal sealed class Invocation
		{
			internal MonoBehaviour m_owner;
			internal string m_methodName;
			internal float m_due;
			internal int m_frame;
		}

		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> s_invokes = new List<Invocation>();
		internal static readonly Dictionary<string, List<GameObject>> s_bundles = new Dictionary<string, List<GameObject>>(StringComparer.OrdinalIgnoreCase);
		internal static readonly HashSet<string> s_loadedBundles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		private static readonly List<Object> s_destroys = new List<Object>();
		private static readonly List<GameObject> s_assets = new List<GameObject>();
		private static readonly Dictionary<(Type, string, bool), MethodInfo> s_methods = new Dictionary<(Type, string, bool), MethodInfo>();
		private static bool s_endOfFrame;

		/// <summary>Exceptions thrown by the game's messages, coroutines and invokes: logged and kept on, as Unity does; listed here for tests.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>The pages the game asked the device's browser to open (Application.OpenURL), in order.</summary>
		public static readonly List<string> OpenedURLs = new List<string>();

		/// <summary>Folder under which Application.persistentDataPath and temporaryCachePath are made.</summary>
		public static string DataRoot = Path.Combine(Path.GetTempPath(), "UnityEngineStandIn");

		/// <summary>One frame: Time, then Start (once) and Update of each enabled behaviour on an active object in creation order, coroutines, Invoke timers, end-of-frame coroutines, then the frame's destroys.</summary>
		public static void Frame(float deltaTime)
		{
			Time.Advance(deltaTime);
			MonoBehaviour[] behaviours = s_behaviours.ToArray();
			foreach (MonoBehaviour mb in behaviours)
			{
				if (!mb.m_started && Runs(mb))
				{
					mb.m_started = true;
					Send(mb, "Start", null);
				}
			}

			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.m_started && Runs(mb))
				{
					Send(mb, "Update", null);
				}
			}

			RunCoroutines();
			foreach (Invocation invocation in s_invokes.ToArray())
			{
				if (invocation.m_frame < Time.frameCount && invocation.m_due <= Time.time && s_invokes.Contains(invocation))
				{
					s_invokes.Remove(invocation);
					if (!Send(invocation.m_owner, invocation.m_methodName, null))
					{
						Debug.LogError("Trying to Invoke method: " + invocation.m_owner.GetType().Name + "." + invocation.m_methodName + " couldn't be called.");
					}
				}
			}

			s_endOfFrame = true;
			RunCoroutines();
			s_endOfFrame = false;
			while (s_destroys.Count > 0)
			{
				Object obj = s_destroys[0];
				s_destroys.RemoveAt(0);
				DestroyNow(obj);
			}
		}

		/// <summary>
		/// Puts a prefab into the bundle of that file name. Build the prefab with its root inactive so that
		/// no Awake runs; from here on its whole hierarchy is asset data (no messages, not found by Find),
		/// and its root is active.
		/// </summary>
		public static void RegisterAsset(string bundleName, GameObject root)
		{
			root.transform.Link(null, false);
			foreach (GameObject go in Tree(root))
			{
				go.m_isAsset = true;
				s_objects.Remove(go);
				s_assets.Add(go);
				s_behaviours.RemoveAll(mb => mb.m_gameObject == go);
			}

			StopCoroutines(c => c.m_owner.m_gameObject.m_isAsset);
			s_invokes.RemoveAll(i => i.m_owner.m_gameObject.m_isAsset);
			root.m_activeSelf = true;

			List<GameObject> assets;
			if (!s_bundles.TryGetValue(bundleName, out assets))
			{
				s_bundles[bundleName] = assets = new List<GameObject>();
			}

			assets.Add(root);
		}

		/// <summary>Sends OnApplicationPause(paused) to every behaviour on an active object.</summary>
		public static void ApplicationPause(bool paused)
		{
			Broadcast("OnApplicationPause", paused);
		}

		/// <summary>Sends OnApplicationQuit to every behaviour on an active object (then the host stops; call Reset to tear down).</summary>
		public static void Quit()
		{
			Broadcast("OnApplicationQuit", null);
		}

		/// <summary>Destroys every object (OnDisable/OnDestroy as usual) and clears assets, bundles, time, coroutines, timers, pending destroys, Exceptions, OpenedURLs, internetReachability and the cached PlayerPrefs (their file stays).</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.transform.m_parent == null)
				{
					DestroyNow(go);
				}
			}

			foreach (GameObject go in s_assets)
			{
				go.m_destroyed = true;
				go.m_components.ForEach(c => c.m_destroyed = true);
			}

			s_objects.Clear();
			s_behaviours.Clear();
			s_coroutines.Clear();
			s_invokes.Clear();
			s_bundles.Clear();
			s_loadedBundles.Clear();
			s_destroys.Clear();
			s_assets.Clear();
			Exceptions.Clear();
			OpenedURLs.Clear();
			Time.Reset();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			PlayerPrefs.Forget();
		}

		static void Broadcast(string message, object arg)
		{
			foreach (MonoBehaviour mb in s_behaviours.ToArray())
			{
				if (mb.m_awoken && !mb.m_destroyed && mb.m_gameObject.activeInHierarchy)
				{
					Send(mb, message, arg);
				}
			}
		}

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.m_destroyed && mb.m_enabled && mb.m_awoken && mb.m_gameObject.activeInHierarchy;
		}

		/// <summary>go and its descendants, depth first.</summary>
		internal static List<GameObject> Tree(GameObject go)
		{
			List<GameObject> tree = new List<GameObject> { go };
			for (int i = 0; i < tree.Count; i++)
			{
				int at = i + 1;
				foreach (Transform child in tree[i].transform.m_children)
				{
					tree.Insert(at++, child.gameObject);
				}
			}

			return tree;
		}

		/// <summary>Brings the behaviours of go and its descendants in line with their state: Awake once active, OnEnable/OnDisable as they become active and enabled or stop being so.</summary>
		internal static void Sync(GameObject go)
		{
			foreach (GameObject g in Tree(go))
			{
				foreach (Component c in g.m_components.ToArray())
				{
					if (c is MonoBehaviour)
					{
						SyncBehaviour((MonoBehaviour)c);
					}
				}
			}
		}

		internal static void SyncBehaviour(MonoBehaviour mb)
		{
			bool active = mb.m_gameObject.activeInHierarchy;
			if (active && !mb.m_awoken && !mb.m_destroyed)
			{
				mb.m_awoken = true;
				Send(mb, "Awake", null);
			}

			bool enable = mb.m_enabled && mb.m_awoken && !mb.m_destroyed && !mb.m_destroying && mb.m_gameObject.activeInHierarchy;
			if (enable != mb.m_enableSent)
			{
				mb.m_enableSent = enable;
				Send(mb, enable ? "OnEnable" : "OnDisable", null);
			}

			if (!mb.m_gameObject.activeInHierarchy)
			{
				mb.StopAllCoroutines();
			}
		}

		/// <summary>The instance method of that name with 0 or 1 parameter (the 1-parameter one first when an argument is given), of any access, on the type or its bases up to MonoBehaviour.</summary>
		internal static MethodInfo FindMethod(Type type, string name, bool withArg)
		{
			MethodInfo found;
			if (s_methods.TryGetValue((type, name, withArg), out found))
			{
				return found;
			}

			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int count = m.GetParameters().Length;
					if (m.Name == name && !m.IsGenericMethodDefinition && count <= 1 && (found == null || count == (withArg ? 1 : 0)))
					{
						found = m;
					}
				}
			}

			s_methods[(type, name, withArg)] = found;
			return found;
		}

		/// <summary>Calls the message on mb; an IEnumerator result runs as a coroutine; an exception is logged. False when mb has no such method.</summary>
		internal static bool Send(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo method = FindMethod(mb.GetType(), name, arg != null);
			if (method == null)
			{
				return false;
			}

			try
			{
				ParameterInfo[] parameters = method.GetParameters();
				object[] args = null;
				if (parameters.Length == 1)
				{
					Type type = parameters[0].ParameterType;
					args = new object[] { arg == null && type.IsValueType ? Activator.CreateInstance(type) : arg };
				}

				IEnumerator routine = method.Invoke(mb, args) as IEnumerator;
				if (routine != null)
				{
					mb.StartCoroutine(routine);
				}
			}
			catch (Exception e)
			{
				LogException(e is TargetInvocationException ? e.InnerException : e);
			}

			return true;
		}

		internal static bool Deliver(GameObject go, string name, object arg)
		{
			bool received = false;
			if (go.activeInHierarchy)
			{
				foreach (Component c in go.m_components.ToArray())
				{
					if (c is MonoBehaviour && !c.m_destroyed)
					{
						received |= Send((MonoBehaviour)c, name, arg);
					}
				}
			}

			return received;
		}

		internal static void LogException(Exception e)
		{
			Exceptions.Add(e);
			Debug.LogException(e);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in s_coroutines.ToArray())
			{
				if (!c.m_done && c.Ready(s_endOfFrame))
				{
					c.Step();
				}
			}
		}

		internal static bool InEndOfFrame { get { return s_endOfFrame; } }

		internal static void StopCoroutines(Predicate<Coroutine> match)
		{
			foreach (Coroutine c in s_coroutines.FindAll(match))
			{
				c.m_done = true;
			}

			s_coroutines.RemoveAll(match);
		}

		internal static void QueueDestroy(Object obj)
		{
			if (obj != null)
			{
				s_destroys.Add(obj);
			}
		}

		/// <summary>OnDisable and OnDestroy of each behaviour in the hierarchy, then the objects count as null; the GameObject leaves its parent.</summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj == null || obj.m_destroying)
			{
				return;
			}

			GameObject go = obj as GameObject;
			Component component = obj as Component;
			if ((go != null && go.m_isAsset) || (component != null && component.m_gameObject.m_isAsset))
			{
				Debug.LogError("Destroying assets is not permitted to avoid data loss.");
				return;
			}

			if (component is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + component.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
				return;
			}

			List<Component> components = new List<Component>();
			List<GameObject> tree = go != null ? Tree(go) : new List<GameObject>();
			tree.ForEach(g => components.AddRange(g.m_components));
			if (component != null)
			{
				components.Add(component);
			}

			obj.m_destroying = true;
			tree.ForEach(g => g.m_destroying = true);
			components.ForEach(c => c.m_destroying = true);
			foreach (Component c in components)
			{
				if (c is MonoBehaviour)
				{
					SyncBehaviour((MonoBehaviour)c);
				}
			}

			foreach (Component c in components)
			{
				if (c is MonoBehaviour && ((MonoBehaviour)c).m_awoken)
				{
					Send((MonoBehaviour)c, "OnDestroy", null);
				}
			}

			obj.m_destroyed = true;
			foreach (Component c in components)
			{
				c.m_destroyed = true;
				c.m_gameObject.m_components.Remove(c);
				if (c is MonoBehaviour)
				{
					s_behaviours.Remove((MonoBehaviour)c);
				}
			}

			foreach (GameObject g in tree)
			{
				g.m_destroyed = true;
				s_objects.Remove(g);
			}

			if (go != null && go.transform.m_parent != null)
			{
				go.transform.m_parent.m_children.Remove(go.transform);
			}

			StopCoroutines(c => c.m_owner.m_destroyed);
			s_invokes.RemoveAll(i => i.m_owner.m_destroyed);
		}
	}

	/// <summary>A running coroutine: a stack of IEnumerators (a yielded IEnumerator runs inside it) and what it waits for.</summary>
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour m_owner;
		internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal bool m_done;
		private object m_wait;
		private int m_frame;
		private float m_until;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_owner = owner;
			m_stack.Push(routine);
		}

		/// <summary>null (or any other value) waits a frame, WaitForSeconds game time, WaitForEndOfFrame the end of this frame, a Coroutine until it ends.</summary>
		internal bool Ready(bool endOfFrame)
		{
			Coroutine other = m_wait as Coroutine;
			if (other != null)
			{
				return other.m_done && !endOfFrame;
			}

			if (m_wait is WaitForEndOfFrame)
			{
				return endOfFrame && Time.frameCount >= m_frame;
			}

			return !endOfFrame && Time.frameCount >= m_frame && Time.time >= m_until;
		}

		/// <summary>Runs to the next yield that waits.</summary>
		internal void Step()
		{
			while (!m_done)
			{
				if (m_stack.Count == 0)
				{
					m_done = true;
					Host.s_coroutines.Remove(this);
					foreach (Coroutine waiting in Host.s_coroutines.ToArray())
					{
						if (waiting.m_wait == this && !waiting.m_done)
						{
							waiting.Step();
						}
					}

					return;
				}

				IEnumerator top = m_stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Host.LogException(e);
					Host.StopCoroutines(c => c == this);
					return;
				}

				if (!moved)
				{
					m_stack.Pop();
					continue;
				}

				object current = top.Current;
				if (current is IEnumerator)
				{
					m_stack.Push((IEnumerator)current);
					continue;
				}

				if (current is Coroutine && ((Coroutine)current).m_done)
				{
					continue;
				}

				m_wait = current;
				m_until = current is WaitForSeconds ? Time.time + ((WaitForSeconds)current).m_seconds : float.MinValue;
				m_frame = Time.frameCount + (current is WaitForEndOfFrame && !Host.InEndOfFrame ? 0 : 1);
				return;
			}
		}
	}

	/// <summary>A bundle file's contents are the prefabs the host registered under its file name (Host.RegisterAsset).</summary>
	public sealed class AssetBundle : Object
	{
		private readonly string m_key;
		private readonly List<GameObject> m_assets;

		private AssetBundle(string key, List<GameObject> assets)
		{
			m_key = key;
			m_assets = assets;
			name = key;
		}

		/// <summary>Null when the file does not exist or nothing is registered under its file name (with or without extension), or when that bundle is already loaded.</summary>
		public static AssetBundle LoadFromFile(string path)
		{
			string file = Path.GetFileName(path);
			string key = Host.s_bundles.ContainsKey(file) ? file : Path.GetFileNameWithoutExtension(path);
			List<GameObject> assets;
			if (!File.Exists(path) || !Host.s_bundles.TryGetValue(key, out assets))
			{
				Debug.LogError("Unable to open archive file: " + path);
				return null;
			}

			if (!Host.s_loadedBundles.Add(key))
			{
				Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
				return null;
			}

			return new AssetBundle(key, assets);
		}

		/// <summary>The prefab whose name matches (ignoring case, folder and extension), or that component of its root.</summary>
		public T LoadAsset<T>(string name) where T : Object
		{
			string wanted = Path.GetFileNameWithoutExtension(name);
			foreach (GameObject go in m_assets)
			{
				if (string.Equals(go.name, wanted, StringComparison.OrdinalIgnoreCase))
				{
					return go as T ?? go.GetComponent<T>();
				}
			}

			return null;
		}

		/// <summary>The bundle can be loaded again; its assets stay (they are the file's data) and instances made from them live on.</summary>
		public void Unload(bool unloadAllLoadedObjects)
		{
			Host.s_loadedBundles.Remove(m_key);
			m_destroyed = true;
		}
	}
}
