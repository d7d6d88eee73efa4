using System;
using Assets.Script.Engine;

namespace ServerLibrary.Packets.LoginServer
{
	/// <summary>
	/// A shop item as the login server sends it.
	/// </summary>
	public class ShopItemInfo
	{
		public int ShopTableID;
		public string NameText;
		public string Desc;
		public PurchaseType PurchaseType;
		public int Price;
		public ProductType ProductType;
		public int PackageItemID;
		public bool IsPet;
		public int AddMileage;
		public int RequireMinLevel;
		public string AOSMarketProductID;

		public string GetProductID()
		{
			throw new NotImplementedException();
		}

		public string GetPriceString()
		{
			throw new NotImplementedException();
		}

		public bool GetEventElementInfo(out EventInfoManager.Element element)
		{
			throw new NotImplementedException();
		}
	}
}
