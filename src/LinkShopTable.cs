using System;
using System.Collections.Generic;

/// <summary>
/// The items of each linked shop.
/// </summary>
public static class LinkShopTable
{
	public static List<WrapShopItemInfo> GetShopItemInfoList(LinkShopInfo.ShopLinkType linkType)
	{
		throw new NotImplementedException();
	}
}
