using System;

public static class AssetBundleUtil
{
	public static string AssetBundleFullPath(string assetBundleName)
	{
		throw new NotImplementedException();
	}

	public static void DeleteFile(string path)
	{
		throw new NotImplementedException();
	}
}
