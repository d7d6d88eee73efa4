using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each starts from an empty engine world and fails when a game message threw.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Host.Reset();
	}

	public virtual void Dispose()
	{
		Exception[] thrown = Host.Exceptions.ToArray();
		Host.Reset();
		Assert.Empty(thrown);
	}

	/// <summary>
	/// Runs frames of the given length (0.1 s by default).
	/// </summary>
	protected static void Frames(int count, float deltaTime = 0.1f)
	{
		for (int i = 0; i < count; i++)
			Host.Frame(deltaTime);
	}

	/// <summary>
	/// Sets a field as the scene or prefab data would, private and inherited ones too.
	/// </summary>
	protected static void Set(object target, string name, object value)
	{
		Field(target.GetType(), name).SetValue(target, value);
	}

	protected static T Get<T>(object target, string name)
	{
		return (T)Field(target.GetType(), name).GetValue(target);
	}

	/// <summary>
	/// A new GameObject under the parent (when given) with a component of type T.
	/// </summary>
	protected static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	private static FieldInfo Field(Type type, string name)
	{
		for (Type t = type; t != null; t = t.BaseType)
		{
			FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (field != null)
				return field;
		}
		throw new ArgumentException(type.Name + " has no field " + name);
	}
}
