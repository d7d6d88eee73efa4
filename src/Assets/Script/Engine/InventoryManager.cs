using System;
using ServerLibrary.Packets;
using ServerLibrary.Packets.LoginServer;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The player's bag and purse as the server last reported them.
	/// </summary>
	public class InventoryManager
	{
		public Gold CurrentGold { get; set; }
		public Gem CurrentGem { get; set; }
		public int CurrentHonor { get; set; }
		public int CurrentAkkad { get; set; }

		public int TotalInventoryCount { get { throw new NotImplementedException(); } }
		public int ItemCountInBag { get { throw new NotImplementedException(); } }
		public int RemainInventoryCount { get { throw new NotImplementedException(); } }
		public int RemainPetCount { get { throw new NotImplementedException(); } }

		public void AddOrAppendItem(InventoryItem[] items, bool isNew)
		{
			throw new NotImplementedException();
		}

		public void AddOrAppendItem(InventoryItem item, bool isNew, bool refresh)
		{
			throw new NotImplementedException();
		}

		public StackInventoryItem GetStackInventoryItem(StackItemTableID id)
		{
			throw new NotImplementedException();
		}

		public void RefreshStackItem(StackItemTableID id, int count, bool isNew)
		{
			throw new NotImplementedException();
		}

		public bool HasNewArrivalAllItems()
		{
			throw new NotImplementedException();
		}

		public bool CanBuy(ShopItemInfo shopItemInfo, bool showNotice, Action onRefuse)
		{
			throw new NotImplementedException();
		}
	}
}
