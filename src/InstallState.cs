using System;

/// <summary>
/// Whether a world-map area's asset bundles are installed (areas count from 1).
/// </summary>
public static class InstallState
{
	public static bool IsInstalled(int area)
	{
		throw new NotImplementedException();
	}
}
