// Stand-in for the NGUI widget library: EventDelegate, the callback lists of buttons, toggles, inputs and tweens.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

/// <summary>
/// A call to a method of a MonoBehaviour, kept as target and method name as a prefab keeps it, so a copy
/// made by Instantiate calls the copied target. A method taking arguments gets the objects of parameters.
/// A callback whose target is no MonoBehaviour (a lambda) is kept as it is.
/// </summary>
[Serializable]
public class EventDelegate
{
	[Serializable]
	public class Parameter
	{
		public UnityEngine.Object obj;

		public Parameter(UnityEngine.Object obj)
		{
			this.obj = obj;
		}
	}

	public delegate void Callback();

	public Parameter[] parameters;

	[SerializeField]
	private MonoBehaviour m_target;
	[SerializeField]
	private string m_methodName;
	[NonSerialized]
	private Callback m_callback;

	private EventDelegate(Callback call)
	{
		m_target = call.Target as MonoBehaviour;
		m_methodName = call.Method.Name;
		m_callback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		m_target = target;
		m_methodName = methodName;
	}

	/// <summary>Does nothing when there is nothing to call (the target was destroyed, or has no such method).</summary>
	private void Execute()
	{
		if (m_callback != null)
		{
			if ((object)m_target == null || m_target != null)
			{
				m_callback();
			}

			return;
		}

		if (m_target == null || string.IsNullOrEmpty(m_methodName))
		{
			return;
		}

		int count = parameters != null ? parameters.Length : 0;
		MethodInfo method = null;
		for (Type t = m_target.GetType(); t != null && method == null; t = t.BaseType)
		{
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (m.Name == m_methodName && (method == null || m.GetParameters().Length == count))
				{
					method = m;
				}
			}
		}

		if (method == null)
		{
			Debug.LogError("Could not find method '" + m_methodName + "' on " + m_target.GetType());
			return;
		}

		object[] args = new object[method.GetParameters().Length];
		for (int i = 0; i < args.Length && i < count; i++)
		{
			args[i] = parameters[i] != null ? parameters[i].obj : null;
		}

		try
		{
			method.Invoke(m_target, args);
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
	}

	private bool Matches(Callback call)
	{
		return m_callback == call || (m_target == call.Target as MonoBehaviour && m_target != null && m_methodName == call.Method.Name);
	}

	/// <summary>Calls each delegate of the list in order.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
		{
			return;
		}

		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] != null)
			{
				list[i].Execute();
			}
		}
	}

	/// <summary>Adds the callback unless the list already calls it.</summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate found = list.Find(d => d != null && d.Matches(callback));
		if (found == null)
		{
			found = new EventDelegate(callback);
			list.Add(found);
		}

		return found;
	}

	/// <summary>The list then calls only this callback.</summary>
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		list.Clear();
		return Add(list, callback);
	}
}
