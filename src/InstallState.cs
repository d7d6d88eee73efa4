using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Whether a world-map area's asset bundles are installed (areas count from 1; area 0 holds the
/// bundles every start needs). The bundles are those of the patch list that the start reads from
/// the patch server: an area is installed when each of its bundles is in place.
/// </summary>
public static class InstallState
{
	/// <summary>
	/// Where the patch list and the bundles are served.
	/// </summary>
	public static string URL;

	/// <summary>
	/// The patch list, one bundle a row: name, bytes, CRC32, hash, area.
	/// </summary>
	public static readonly List<string[]> Bundles = new List<string[]>();

	public static void SetPatchList(string url, string patchList)
	{
		URL = url;
		Bundles.Clear();
		foreach (string line in patchList.Split('\n'))
		{
			if (line.Trim().Length > 0)
			{
				Bundles.Add(line.Trim().Split('\t'));
			}
		}
	}

	public static bool IsInstalled(int area)
	{
		return GetBundles(new[] { area }, false).Count == 0;
	}

	/// <summary>
	/// The bundles of those areas that are installed, or those that are not.
	/// </summary>
	public static List<string[]> GetBundles(int[] areas, bool installed)
	{
		return Bundles.FindAll(bundle => Array.IndexOf(areas, int.Parse(bundle[4])) >= 0
			&& File.Exists(AssetBundleUtil.AssetBundleFullPath(bundle[0])) == installed);
	}
}
