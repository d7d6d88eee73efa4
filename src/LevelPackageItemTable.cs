using System.Collections.Generic;

/// <summary>
/// The level packages the shop sells, from Data/LevelPackageItem.txt (the columns of PackageItemTable).
/// </summary>
public static class LevelPackageItemTable
{
	private static Dictionary<int, PackageItemTable.PackageItemInfo> m_infos;

	public static PackageItemTable.PackageItemInfo Get(int packageItemID)
	{
		if (m_infos == null)
			m_infos = PackageItemTable.Load("LevelPackageItem.txt");
		PackageItemTable.PackageItemInfo info;
		return m_infos.TryGetValue(packageItemID, out info) ? info : null;
	}
}
