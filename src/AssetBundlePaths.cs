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

	/// <summary>
	/// The folder of the files being downloaded, ending in a separator: a file name is added to it.
	/// </summary>
	public static string TempPath { get { return Application.temporaryCachePath + Path.DirectorySeparatorChar; } }
}
