using System;
using ServerLibrary.Packets;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The shop's items and the player's mileage.
	/// </summary>
	public class ShopDataManager
	{
		public WrapShopItemInfo GetShopItem(int shopTableID)
		{
			throw new NotImplementedException();
		}

		public WrapShopItemInfo GetShopItem(ShopType shopType, int shopTableID)
		{
			throw new NotImplementedException();
		}

		public static void ProcessShopResultProduct(ShopResultProduct resultProduct)
		{
			throw new NotImplementedException();
		}

		public static int GetMileagePoint()
		{
			throw new NotImplementedException();
		}

		public static int GetMileageStep()
		{
			throw new NotImplementedException();
		}

		public static int GetOldMileagePoint()
		{
			throw new NotImplementedException();
		}

		public static int GetOldMileageStep()
		{
			throw new NotImplementedException();
		}

		public static void SetMileageInfo(int point, int step)
		{
			throw new NotImplementedException();
		}
	}
}
