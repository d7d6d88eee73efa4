using System.IO;

public static class AssetBundleUtil
{
	public static string AssetBundleFullPath(string assetBundleName)
	{
		return Path.Combine(AssetBundlePaths.RootFullPath, assetBundleName);
	}

	/// <summary>
	/// Nothing happens for a null path or a missing file.
	/// </summary>
	public static void DeleteFile(string path)
	{
		if (File.Exists(path))
		{
			File.Delete(path);
		}
	}
}
