using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Where the asset bundles live on the device.
/// </summary>
public static class AssetBundlePaths
{
	/// <summary>
	/// The installed bundles.
	/// </summary>
	public static string RootFullPath { get { return Path.Combine(Application.persistentDataPath, "AssetBundles"); } }

	public static string TempPath { get { throw new NotImplementedException(); } }
}
