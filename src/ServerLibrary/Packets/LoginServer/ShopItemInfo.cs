using Assets.Script.Engine;

namespace ServerLibrary.Packets.LoginServer
{
	/// <summary>
	/// A shop item as the login server sends it.
	/// </summary>
	public class ShopItemInfo
	{
		public int ShopTableID;
		public ShopType ShopType;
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

		/// <summary>
		/// The store's product id: the Android market's.
		/// </summary>
		public string GetProductID()
		{
			return AOSMarketProductID;
		}

		public string GetPriceString()
		{
			return Util.GetCurrencyFormat(Price, false);
		}

		public bool GetEventElementInfo(out EventInfoManager.Element element)
		{
			return Engine.Instance.EventInfoManager.FindShopEventInfo(ShopTableID, out element);
		}
	}
}
