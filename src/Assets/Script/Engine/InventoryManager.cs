using System;
using System.Collections.Generic;
using ServerLibrary.Packets;
using ServerLibrary.Packets.LoginServer;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The player's bag and purse as the server last reported them.
	/// </summary>
	public class InventoryManager
	{
		private readonly List<InventoryItem> m_items = new List<InventoryItem>();
		private readonly Dictionary<StackItemTableID, StackInventoryItem> m_stacks = new Dictionary<StackItemTableID, StackInventoryItem>();
		// Items and stacks that came in marked new.
		private readonly HashSet<InventoryItem> m_newItems = new HashSet<InventoryItem>();
		private readonly HashSet<StackItemTableID> m_newStacks = new HashSet<StackItemTableID>();

		public Gold CurrentGold { get; set; }
		public Gem CurrentGem { get; set; }
		public int CurrentHonor { get; set; }
		public int CurrentAkkad { get; set; }

		/// <summary>
		/// The bag's and the pet cage's sizes and the pets kept, as the server reports them.
		/// </summary>
		public int TotalInventoryCount { get; set; }
		public int TotalPetCount { get; set; }
		public int PetCount { get; set; }

		public int ItemCountInBag { get { return m_items.Count; } }
		public int RemainInventoryCount { get { return TotalInventoryCount - ItemCountInBag; } }
		public int RemainPetCount { get { return TotalPetCount - PetCount; } }

		public void AddOrAppendItem(InventoryItem[] items, bool isNew)
		{
			foreach (InventoryItem item in items)
				AddOrAppendItem(item, isNew, false);
		}

		public void AddOrAppendItem(InventoryItem item, bool isNew, bool refresh)
		{
			if (!m_items.Contains(item))
				m_items.Add(item);
			if (isNew)
				m_newItems.Add(item);
		}

		public StackInventoryItem GetStackInventoryItem(StackItemTableID id)
		{
			StackInventoryItem stack;
			return m_stacks.TryGetValue(id, out stack) ? stack : null;
		}

		/// <summary>
		/// Sets the stack's count to the server's total.
		/// </summary>
		public void RefreshStackItem(StackItemTableID id, int count, bool isNew)
		{
			m_stacks[id] = new StackInventoryItem { StackItemTableID = id, Count = count };
			if (isNew)
				m_newStacks.Add(id);
		}

		public bool HasNewArrivalAllItems()
		{
			return m_newItems.Count > 0 || m_newStacks.Count > 0;
		}

		/// <summary>
		/// The new items have been seen.
		/// </summary>
		public void ResetNewArrivalAllItems()
		{
			m_newItems.Clear();
			m_newStacks.Clear();
		}

		/// <summary>
		/// Whether the purse holds the item's price; when it does not, the shortage notice shows (if
		/// asked) and onRefuse runs.
		/// </summary>
		public bool CanBuy(ShopItemInfo shopItemInfo, bool showNotice, Action onRefuse)
		{
			long money;
			UIStringDatas.StringData shortage;
			switch (shopItemInfo.PurchaseType)
			{
				case PurchaseType.Gold:
					money = CurrentGold.RawValue;
					shortage = UIStringDatas.StringData.NotEnoughGold;
					break;
				case PurchaseType.Gem:
					money = CurrentGem.RawValue;
					shortage = UIStringDatas.StringData.NotEnoughGem;
					break;
				case PurchaseType.HonorPoint:
					money = CurrentHonor;
					shortage = UIStringDatas.StringData.NotEnoughHonorPoint;
					break;
				case PurchaseType.Akkad:
					money = CurrentAkkad;
					shortage = UIStringDatas.StringData.NotEnoughAkkad;
					break;
				default:
					return true;
			}

			if (money >= shopItemInfo.Price)
				return true;

			if (showNotice)
				Engine.Instance.UIContainer.CreateNoticeDialog(NoticeType.OK, UIStringDatas.GetStringData(UIStringDatas.StringData.Notice), UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm), UIStringDatas.GetStringData(shortage));
			if (onRefuse != null)
				onRefuse();
			return false;
		}
	}
}
