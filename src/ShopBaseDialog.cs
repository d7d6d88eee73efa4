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

	protected void OnShopClick(WrapShopItemInfo info)
	{
		throw new NotImplementedException();
	}

	protected void UIRecieveItemResult(ShopResultProduct resultProduct, ShopItemInfo shopItemInfo)
	{
		throw new NotImplementedException();
	}

	protected virtual void ShowReward()
	{
		throw new NotImplementedException();
	}

	protected virtual void RecieveItemProcess(ShopResultProduct resultProduct)
	{
		throw new NotImplementedException();
	}

	public static StackInventoryItem RecieveStackItemCount(StackInventoryItem item)
	{
		throw new NotImplementedException();
	}

	public static StackInventoryItem[] RecieveStackItemCount(StackInventoryItem[] items)
	{
		throw new NotImplementedException();
	}
}
