using System.Collections.Generic;
using Assets.Script.Engine;

/// <summary>
/// The items of each linked shop, read once from Data/LinkShop.txt (link type TAB shop table id, in
/// the order the shop lists them); the items themselves are the shop's (ShopDataManager).
/// </summary>
public static class LinkShopTable
{
	private static List<string[]> m_rows;

	public static List<WrapShopItemInfo> GetShopItemInfoList(LinkShopInfo.ShopLinkType linkType)
	{
		if (m_rows == null)
			m_rows = TableLoader.Load("LinkShop.txt");

		List<WrapShopItemInfo> items = new List<WrapShopItemInfo>();
		foreach (string[] row in m_rows)
		{
			if (row[0] == linkType.ToString())
				items.Add(Engine.Instance.ShopDataManager.GetShopItem(int.Parse(row[1])));
		}
		return items;
	}
}
