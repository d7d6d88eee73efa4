using System;
using System.Collections.Generic;
using ServerLibrary.Packets;
using ServerLibrary.Packets.LoginServer;

/// <summary>
/// Base of the shop dialogs: a click on one of its rows buys through ShopBuyProcess, and the
/// purchase result is shown one reward after another.
/// </summary>
public class ShopBaseDialog : DialogComponent
{
	protected Queue<RewardInfo> m_rewardElements = new Queue<RewardInfo>();

	protected ShopBuyProcess m_shopBuyProcess;

	protected override void Awake()
	{
		base.Awake();
		m_shopBuyProcess = new ShopBuyProcess();
	}

	/// <summary>
	/// A package or a pet is bought only when the bag or the pets have room for it.
	/// </summary>
	protected void OnShopClick(WrapShopItemInfo info)
	{
		if (!m_shopBuyProcess.IsRemainInven(info.Info))
		{
			Assets.Script.Engine.Engine.Instance.UIContainer.CreateNoticeDialog(NoticeType.OK, UIStringDatas.GetStringData(UIStringDatas.StringData.Notice), UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm),
				UIStringDatas.GetStringData(info.Info.IsPet ? UIStringDatas.StringData.PetNotEnoughInventoryArea : UIStringDatas.StringData.NotEnoughInventoryArea));
			return;
		}

		m_shopBuyProcess.Trade(this, info.Info.ShopType, info.Info, OnBuyConfirm);
	}

	/// <summary>
	/// A purchase the game server confirmed; real-money purchases show their result through CashBuyer.
	/// </summary>
	private void OnBuyConfirm(ServerLibrary.IPacket packet)
	{
		RecieveItemProcess(((ShopPurchaseConfirmPacket)packet).ResultProduct);
	}

	/// <summary>
	/// Shows the items the purchase put into the bag: one in its own dialog, more in a list.
	/// </summary>
	protected void UIRecieveItemResult(ShopResultProduct resultProduct, ShopItemInfo shopItemInfo)
	{
		UIContainer uiContainer = Assets.Script.Engine.Engine.Instance.UIContainer;
		InventoryItem[] items = resultProduct.InventoryItems;
		if (items.Length == 1)
			uiContainer.CreateItemBuyResultDialog(items[0], UIDefines.ItemRecieveType.Buy, null, -1, shopItemInfo.PurchaseType, shopItemInfo.Price);
		else if (items.Length > 1)
			uiContainer.CreateItemMultiBuyResultDialog(items, null, shopItemInfo.PurchaseType, shopItemInfo.Price, shopItemInfo.ShopTableID);

		StackInventoryItem[] stacks = RecieveStackItemCount(resultProduct.StackInventoryItems);
		if (stacks.Length == 1)
			uiContainer.CreateItemBuyResultDialog(stacks[0], UIDefines.ItemRecieveType.Buy);
		else if (stacks.Length > 1)
			uiContainer.CreateItemMultiBuyResultDialog(stacks, null, shopItemInfo.PurchaseType, shopItemInfo.Price, shopItemInfo.ShopTableID);
	}

	/// <summary>
	/// Each shop screen shows the queued rewards its own way.
	/// </summary>
	protected virtual void ShowReward()
	{
	}

	/// <summary>
	/// Takes the purchase into the purse and the bag, and queues the currencies it gave to be shown.
	/// </summary>
	protected virtual void RecieveItemProcess(ShopResultProduct resultProduct)
	{
		Assets.Script.Engine.ShopDataManager.ProcessShopResultProduct(resultProduct);
		if (resultProduct.RewardGold.RawValue > 0)
			m_rewardElements.Enqueue(new RewardInfo(RewardType.Gold, (int)resultProduct.RewardGold.RawValue));
		if (resultProduct.RewardGem.RawValue > 0)
			m_rewardElements.Enqueue(new RewardInfo(RewardType.Gem, (int)resultProduct.RewardGem.RawValue));
		if (resultProduct.RewardHonorPoint > 0)
			m_rewardElements.Enqueue(new RewardInfo(RewardType.Honor, resultProduct.RewardHonorPoint));
		if (resultProduct.RewardTicketCount > 0)
			m_rewardElements.Enqueue(new RewardInfo(RewardType.RewardTicketCount, resultProduct.RewardTicketCount));
	}

	/// <summary>
	/// Takes a received stack (the server sends the stack's new total) into the bag and gives back
	/// the stack with the count received.
	/// </summary>
	public static StackInventoryItem RecieveStackItemCount(StackInventoryItem item)
	{
		var inventory = Assets.Script.Engine.Engine.Instance.InventoryManager;
		StackInventoryItem before = inventory.GetStackInventoryItem(item.StackItemTableID);
		inventory.RefreshStackItem(item.StackItemTableID, item.Count, true);
		return new StackInventoryItem { StackItemTableID = item.StackItemTableID, Count = before != null ? item.Count - before.Count : item.Count };
	}

	public static StackInventoryItem[] RecieveStackItemCount(StackInventoryItem[] items)
	{
		return Array.ConvertAll(items, RecieveStackItemCount);
	}
}
