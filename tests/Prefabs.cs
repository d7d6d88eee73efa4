using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds what the game's scenes and prefabs hold, as the host does: a component's GameObject with
/// a child for each serialized NGUI widget, GameObject and Transform field left empty (a dialog's
/// root also gets its UIPanel). Fields holding the game's own components are the test's to set.
/// </summary>
public static class Prefabs
{
	/// <summary>
	/// Built inactive, so that its Awake waits until it is wired and placed.
	/// </summary>
	public static T Build<T>(string name = null) where T : Component
	{
		GameObject go = new GameObject(name ?? typeof(T).Name);
		go.SetActive(false);
		if (typeof(DialogComponent).IsAssignableFrom(typeof(T)))
			go.AddComponent<UIPanel>();
		T component = go.AddComponent<T>();
		Wire(component);
		return component;
	}

	/// <summary>
	/// Placed in the scene (under the parent when given) and made active: its Awake runs now.
	/// </summary>
	public static T Scene<T>(string name = null, Transform parent = null) where T : Component
	{
		T component = Build<T>(name);
		component.transform.parent = parent;
		component.gameObject.SetActive(true);
		return component;
	}

	/// <summary>
	/// A prefab: asset data that a field points at and the game instantiates.
	/// </summary>
	public static T Asset<T>(string bundleName = "prefabs") where T : Component
	{
		T component = Build<T>();
		Host.RegisterAsset(bundleName, component.gameObject);
		return component;
	}

	/// <summary>
	/// A dialog's prefab in its UI bundle, with the bundle's file installed.
	/// </summary>
	public static T Bundle<T>(UIBundleType bundleType) where T : Component
	{
		string bundleName = bundleType.ToString().ToLower();
		T component = Build<T>(bundleName);
		Host.RegisterAsset(bundleName, component.gameObject);
		Directory.CreateDirectory(AssetBundlePaths.RootFullPath);
		File.WriteAllText(AssetBundleUtil.AssetBundleFullPath(bundleName), string.Empty);
		return component;
	}

	/// <summary>
	/// A new GameObject under the parent (when given) with a component of type T.
	/// </summary>
	public static T Child<T>(string name, GameObject parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// A texture under the parent, loaded by name from its asset bundle.
	/// </summary>
	public static UITextureLoaderFromAssetBundle TextureLoader(Component parent)
	{
		return Child<UITexture>("texture", parent.gameObject).gameObject.AddComponent<UITextureLoaderFromAssetBundle>();
	}

	/// <summary>
	/// Sets a field as the scene or prefab data would, private and inherited ones too.
	/// </summary>
	public static void Set(object target, string name, object value)
	{
		Field(target.GetType(), name).SetValue(target, value);
	}

	public static T Get<T>(object target, string name)
	{
		return (T)Field(target.GetType(), name).GetValue(target);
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

	/// <summary>
	/// Gives each empty serialized widget, GameObject and Transform field its own child object.
	/// </summary>
	public static void Wire(Component component)
	{
		for (Type type = component.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				Type fieldType = field.FieldType;
				bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false);
				bool widget = fieldType == typeof(GameObject) || fieldType == typeof(Transform) || (typeof(Component).IsAssignableFrom(fieldType) && fieldType.Assembly == typeof(UIWidget).Assembly && !fieldType.IsAbstract);
				if (!serialized || !widget || field.GetValue(component) as Object != null)
					continue;

				GameObject child = new GameObject(field.Name);
				child.transform.parent = component.transform;
				field.SetValue(component, fieldType == typeof(GameObject) ? child : fieldType == typeof(Transform) ? (object)child.transform : child.AddComponent(fieldType));
			}
		}
	}
}
