using System;

public static class AssetBundlePaths
{
	public static string TempPath { get { throw new NotImplementedException(); } }

	public static string RootFullPath { get { throw new NotImplementedException(); } }
}
