using System.Reflection;
using UnityEngine;

/// <summary>
/// A MonoBehaviour of which one lives at a time. Instance makes it on demand; its Awake calls the
/// derived class's private AwakeSingleton.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour, ISingletonMonoBehaviour where T : SingletonMonoBehaviour<T>
{
	private static T m_instance;

	public bool isSingletonObject { get { return true; } }

	public static T Instance
	{
		get
		{
			if (m_instance == null)
				new GameObject(typeof(T).Name, typeof(T));

			return m_instance;
		}
	}

	public static T DoesInstanceExist()
	{
		return m_instance;
	}

	protected virtual void Awake()
	{
		m_instance = (T)this;

		MethodInfo awakeSingleton = typeof(T).GetMethod("AwakeSingleton", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (awakeSingleton != null)
			awakeSingleton.Invoke(this, null);
	}
}
