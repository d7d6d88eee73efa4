using System.Collections.Generic;

/// <summary>
/// The packages the shop sells, from Data/PackageItem.txt (PackageItemID, BagCount, Gold, Gem,
/// ItemTableIDs separated by commas): how many bag slots each needs and what it holds.
/// </summary>
public static class PackageItemTable
{
	public class PackageItemInfo
	{
		public int BagCount;
		public int Gold;
		public int Gem;
		public int[] ItemTableIDs;
	}

	private static Dictionary<int, PackageItemInfo> m_infos;

	public static PackageItemInfo Get(int packageItemID)
	{
		if (m_infos == null)
			m_infos = Load("PackageItem.txt");
		PackageItemInfo info;
		return m_infos.TryGetValue(packageItemID, out info) ? info : null;
	}

	public static Dictionary<int, PackageItemInfo> Load(string fileName)
	{
		return TableLoader.Load(fileName, row => int.Parse(row[0]), row => new PackageItemInfo
		{
			BagCount = int.Parse(row[1]),
			Gold = int.Parse(row[2]),
			Gem = int.Parse(row[3]),
			ItemTableIDs = row[4].Length > 0 ? System.Array.ConvertAll(row[4].Split(','), int.Parse) : new int[0],
		});
	}
}
