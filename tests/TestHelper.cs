using System;
using System.Linq;
using System.Threading;
using Assets.Script.Engine;
using Assets.Script.Engine.AI;
using Assets.Script.Engine.Effect;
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
	/// Runs frames of deltaTime, each after a short real pause (downloads run on other threads), until done.
	/// </summary>
	protected static void Until(Func<bool> done, float deltaTime = 0.05f)
	{
		for (int i = 0; i < 2000 && !done(); i++)
		{
			Thread.Sleep(5);
			Host.Frame(deltaTime);
		}
		Assert.True(done());
	}

	/// <summary>
	/// The user's click on an enabled, active button, then three frames.
	/// </summary>
	protected static void Click(Component button)
	{
		Assert.True(UICamera.Click(button.gameObject));
		Frames(3);
	}

	/// <summary>
	/// The T opened last under the Engine's UI container, or null.
	/// </summary>
	protected static T Shown<T>() where T : Component
	{
		return Engine.Instance.UIContainer.GetComponentsInChildren<T>().LastOrDefault();
	}

	/// <summary>
	/// The engine's DataManager (no blood effects by class), inactive until the test has set its fields.
	/// </summary>
	protected static DataManager Data(Engine engine)
	{
		GameObject go = new GameObject("DataManager");
		go.SetActive(false);
		DataManager dm = go.AddComponent<DataManager>();
		dm.m_aiTable = Prefabs.Child<AIInfoScript>("AI");
		dm.m_bloodEffectSetByClass = new BloodEffectSet[0];
		Set(engine, "m_dataManager", dm);
		return dm;
	}

	/// <summary>
	/// Moves a label under a holder of its own, as the prefabs group a label with its background.
	/// </summary>
	protected static GameObject Group(UILabel label)
	{
		GameObject holder = new GameObject(label.name + "Group");
		holder.transform.parent = label.transform.parent;
		label.transform.parent = holder.transform;
		return holder;
	}

	protected static void Set(object target, string name, object value)
	{
		Prefabs.Set(target, name, value);
	}

	protected static T Get<T>(object target, string name)
	{
		return Prefabs.Get<T>(target, name);
	}
}
