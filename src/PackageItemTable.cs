using System;

/// <summary>
/// The packages the shop sells: how many bag slots each needs.
/// </summary>
public static class PackageItemTable
{
	public class PackageItemInfo
	{
		public int BagCount;
	}

	public static PackageItemInfo Get(int packageItemID)
	{
		throw new NotImplementedException();
	}
}
