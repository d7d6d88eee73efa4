using System;
using System.IO;

public static class AssetBundleUtil
{
	public static string AssetBundleFullPath(string assetBundleName)
	{
		return Path.Combine(AssetBundlePaths.RootFullPath, assetBundleName);
	}

	public static void DeleteFile(string path)
	{
		throw new NotImplementedException();
	}
}
