using System;

/// <summary>
/// The level packages the shop sells: how many bag slots each needs.
/// </summary>
public static class LevelPackageItemTable
{
	public static PackageItemTable.PackageItemInfo Get(int packageItemID)
	{
		throw new NotImplementedException();
	}
}
