using System;
using System.Collections.Generic;
using ServerLibrary.Packets;
using ServerLibrary.Packets.LoginServer;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The shop's items and the player's mileage.
	/// </summary>
	public class ShopDataManager
	{
		public WrapShopItemInfo GetShopItem(int shopTableID)
		{
			return ShopItems.Find(item => item.Info.ShopTableID == shopTableID);
		}

		public WrapShopItemInfo GetShopItem(ShopType shopType, int shopTableID)
		{
			return ShopItems.Find(item => item.Info.ShopType == shopType && item.Info.ShopTableID == shopTableID);
		}

		/// <summary>
		/// Takes the purse and the mileage after a purchase, and adds what it gave to the bag. Stacks
		/// are counted in when the result dialog takes them (ShopBaseDialog.RecieveStackItemCount);
		/// mailed goods wait in the mail box.
		/// </summary>
		public static void ProcessShopResultProduct(ShopResultProduct resultProduct)
		{
			InventoryManager inventory = Engine.Instance.InventoryManager;
			inventory.CurrentGold = resultProduct.Gold;
			inventory.CurrentGem = resultProduct.Gem;
			inventory.CurrentHonor += resultProduct.RewardHonorPoint;
			SetMileageInfo(resultProduct.MileagePoint, resultProduct.MileageRewardStep);
			if (resultProduct.InventoryItems != null)
				inventory.AddOrAppendItem(resultProduct.InventoryItems, true);
		}

		/// <summary>
		/// The mileage as the server last reported it, and what it was before that (-1: not known).
		/// </summary>
		private static int m_mileagePoint = -1;
		private static int m_mileageStep;
		private static int m_oldMileagePoint = -1;
		private static int m_oldMileageStep;

		public static int GetMileagePoint()
		{
			return m_mileagePoint;
		}

		public static int GetMileageStep()
		{
			return m_mileageStep;
		}

		public static int GetOldMileagePoint()
		{
			return m_oldMileagePoint;
		}

		public static int GetOldMileageStep()
		{
			return m_oldMileageStep;
		}

		public static void SetMileageInfo(int point, int step)
		{
			m_oldMileagePoint = m_mileagePoint;
			m_oldMileageStep = m_mileageStep;
			m_mileagePoint = point;
			m_mileageStep = step;
		}

		private static List<WrapShopItemInfo> m_shopItems;

		/// <summary>
		/// The shop's items from Data/ShopItem.txt (ShopTableID, ShopType, NameText, Desc,
		/// PurchaseType, Price, ProductType, PackageItemID, IsPet, AddMileage, RequireMinLevel,
		/// AOSMarketProductID).
		/// </summary>
		public static List<WrapShopItemInfo> ShopItems
		{
			get
			{
				if (m_shopItems == null)
				{
					m_shopItems = TableLoader.Load("ShopItem.txt").ConvertAll(row => new WrapShopItemInfo { Info = new ShopItemInfo
					{
						ShopTableID = int.Parse(row[0]),
						ShopType = (ShopType)Enum.Parse(typeof(ShopType), row[1]),
						NameText = row[2],
						Desc = row[3],
						PurchaseType = (PurchaseType)Enum.Parse(typeof(PurchaseType), row[4]),
						Price = int.Parse(row[5]),
						ProductType = (ProductType)Enum.Parse(typeof(ProductType), row[6]),
						PackageItemID = int.Parse(row[7]),
						IsPet = row[8] == "1",
						AddMileage = int.Parse(row[9]),
						RequireMinLevel = int.Parse(row[10]),
						AOSMarketProductID = row[11],
					} });
				}
				return m_shopItems;
			}
		}
	}
}
