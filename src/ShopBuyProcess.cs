/*
 * Drives a single shop purchase from selection to server reply. Trade stores the host
 * MonoBehaviour, shop type, selected table ID and optional confirm callback, then checks CanBuy.
 * TryPurchase either goes straight to ShopPacketBoomerang for cash items or shows a confirm dialog
 * whose OK calls it and whose cancel unlocks. ShopPacketBoomerang looks the item up again by the
 * locked ID and sends it either to CashBuyer (after a guest notice in guest mode) or to the game
 * server through a PacketBoomerang coroutine. m_selectedShopTableID is the shared state: -1 means
 * no purchase in progress, and the cancel, cash, failure and confirmation paths put it back to -1.
 */
using Assets.Script.Engine;
using ServerLibrary.Packets;
using ServerLibrary.Packets.LoginServer;
using System;
using UnityEngine;

/// <summary>
/// 상점 구매 처리
/// </summary>
public class ShopBuyProcess
{
	/// <summary>
	/// Coroutine host for the server request; Trade sets it, and BuyPacketSending needs it set.
	/// </summary>
	private MonoBehaviour m_targetMono;
	/// <summary>
	/// Invoked with the confirm packet on success; UnLockShopTableID nulls it, so it only fires for
	/// the purchase that stored it.
	/// </summary>
	private Action<ServerLibrary.IPacket> m_ConFirmEvent;

	protected CashBuyer m_cashBuyer;

	private UIContainer m_uiContainer;

	/// <summary>
	/// Paired with the locked table ID to fetch the item from ShopDataManager in
	/// ShopPacketBoomerang.
	/// </summary>
	private ShopType m_currentShopType;

	/// <summary>
	/// -1 means nothing is locked, and ShopPacketBoomerang ignores calls while it holds -1.
	/// </summary>
	private int m_selectedShopTableID = -1;

	public ShopBuyProcess()
	{
		// The shared CashBuyer instance is kept, and each new ShopBuyProcess asks it to handle any
		// pending purchase.
		this.m_cashBuyer = CashBuyer.Instance;
		this.m_cashBuyer.ProcessPendingPurchase();
	}

	public int SelectedShopTableID
	{
		get
		{
			return this.m_selectedShopTableID;
		}
	}

	/// <summary>
	/// Resolved from Engine on first use and cached afterwards.
	/// </summary>
	private UIContainer UIContainer
	{
		get
		{
			if (this.m_uiContainer == null)
			{
				this.m_uiContainer = Engine.Instance.UIContainer;
			}
			return this.m_uiContainer;
		}
	}

	/// <summary>
	/// 일반, 검은상점 물품을 구매하는 함수
	/// </summary>
	/// <param name="mono"></param>
	/// <param name="type"></param>
	/// <param name="shopItemInfo"></param>
	public void Trade(MonoBehaviour mono, ShopType type, ShopItemInfo shopItemInfo, Action<ServerLibrary.IPacket> OnConfirm = null)
	{
		this.m_targetMono = mono;
		this.m_currentShopType = type;
		// A null item locks -1 here, and the unlock below also clears the callback that was just
		// stored.
		this.LockShopTableID(shopItemInfo != null ? shopItemInfo.ShopTableID : -1);

		this.m_ConFirmEvent = OnConfirm;

		if (shopItemInfo == null)
		{
			this.UnLockShopTableID();
			return;
		}

		// CanBuy receives UnLockShopTableID as a callback; on a false result Trade stops here and
		// does not touch the lock itself.
		if (!Engine.Instance.InventoryManager.CanBuy(shopItemInfo, true, new Action(this.UnLockShopTableID)))
		{
			return;
		}

		this.TryPurchase(shopItemInfo);
	}

	private void TryPurchase(ShopItemInfo shopItem)
	{
		// Cash items skip the in-game confirm dialog and go straight to the send step.
		if (shopItem.PurchaseType == PurchaseType.Cash)
		{
			this.ShopPacketBoomerang();
		}
		else
		{
			// A positive price shows the goods dialog with the price string; a price of zero or
			// less shows the plain free-item dialog.
			if (shopItem.Price > 0)
			{
				string BuyText = string.Empty;
				if ( shopItem.ProductType == ProductType.PackageCommon )
				{
					BuyText = "[acaaa0]" + shopItem.NameText + "\n" + UIStringDatas.GetStringData(UIStringDatas.StringData.BuyThisItem);
				}
				else if ( shopItem.ProductType == ProductType.Gold )
				{
					// For gold products PackageItemID is used as the base amount and any event
					// value is added on top, e.g. 1000 with an event value of 200 shows 1000 and
					// 1200 in the notice.
					int currentValue = shopItem.PackageItemID;
					EventInfoManager.Element eventInfo;
					if ( shopItem.GetEventElementInfo( out eventInfo ) == true )
					{
						currentValue += eventInfo.m_eventInfo.Value;
					}

					BuyText = UIStringDatas.GetStringData( UIStringDatas.StringData.ShopBuyGoldNotice , Util.GetCurrencyFormat( shopItem.PackageItemID , false ) , Util.GetCurrencyFormat( currentValue , false ) );
				}
				else
				{
					BuyText = "[acaaa0]" + shopItem.Desc + "\n" + shopItem.NameText + "\n" + UIStringDatas.GetStringData(UIStringDatas.StringData.BuyThisItem);
				}

				// 캐쉬 구매만 뺴고 다 이쪽을 타게됨.
				this.UIContainer.CreateGoodsDialog(
					0,
					UIStringDatas.GetStringData(UIStringDatas.StringData.ItemBuy),
					UIStringDatas.GetStringData(UIStringDatas.StringData.Buy),
					BuyText,
					shopItem.GetPriceString(),
					shopItem.PurchaseType,
					new Action(this.ShopPacketBoomerang),
					new Action(this.UnLockShopTableID),
					string.Empty);
			}
			else
			{
				// Same OK and cancel wiring as the goods dialog, but with no price shown.
				this.UIContainer.CreateDialog(
					0,
					UIStringDatas.GetStringData(UIStringDatas.StringData.ItemBuy),
					UIStringDatas.GetStringData(UIStringDatas.StringData.BuyFree),
					shopItem.NameText + " " + UIStringDatas.GetStringData(UIStringDatas.StringData.BuyThisItem),
					new Action(this.ShopPacketBoomerang),
					new Action(this.UnLockShopTableID),
					0);
			}
		}
	}

	/// <summary>
	/// Pets are checked against free pet slots, package and level-package items against free
	/// inventory slots using the table's BagCount, and all other product types pass.
	/// </summary>
	public bool IsRemainInven(ShopItemInfo shopItemInfo)
	{
		if (shopItemInfo.IsPet)
		{
			int PetInvenCount = PackageItemTable.Get(shopItemInfo.PackageItemID).BagCount;
			if (IsRemainPet(PetInvenCount) == false)
			{
				return false;
			}
		}
		else if (shopItemInfo.ProductType == ProductType.PackageItem)
		{
			int itemLength = PackageItemTable.Get(shopItemInfo.PackageItemID).BagCount;
			if (IsRemainInven(itemLength) == false)
			{
				return false;
			}
		}
		else if (shopItemInfo.ProductType == ProductType.LevelPackageItem)
		{
			int itemLength = LevelPackageItemTable.Get(shopItemInfo.PackageItemID).BagCount;
			if (IsRemainInven(itemLength) == false)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// For example 2 free slots and a BagCount of 3 returns false and also releases the lock.
	/// </summary>
	private bool IsRemainInven(int itemLength)
	{
		if (Engine.Instance.InventoryManager.RemainInventoryCount < itemLength)
		{
			this.UnLockShopTableID();
			return false;
		}
		return true;
	}

	private bool IsRemainPet(int itemLength)
	{
		if (Engine.Instance.InventoryManager.RemainPetCount < itemLength)
		{
			this.UnLockShopTableID();
			return false;
		}
		return true;
	}

	/// <summary>
	/// Overwrites any earlier lock without checking it.
	/// </summary>
	public void LockShopTableID(int val)
	{
		this.m_selectedShopTableID = val;
	}

	/// <summary>
	/// Clears the confirm callback as well, so a later reply cannot reach an abandoned caller.
	/// </summary>
	public void UnLockShopTableID()
	{
		this.m_selectedShopTableID = -1;
		this.m_ConFirmEvent = null;
	}

	/// <summary>
	/// The item is looked up again from the locked type and ID rather than kept from Trade; the -1
	/// guard makes a late dialog callback after unlock do nothing.
	/// </summary>
	private void ShopPacketBoomerang()
	{
		if (this.m_selectedShopTableID == -1)
		{
			return;
		}

		WrapShopItemInfo shopItem = Engine.Instance.ShopDataManager.GetShopItem(this.m_currentShopType, this.m_selectedShopTableID);

		if (shopItem.Info.PurchaseType == PurchaseType.Cash)
		{
			if (Engine.GuestLoginMode)
			{
				// Guest players must confirm a notice first: confirm continues to CashBuyProcess,
				// and cancel is hooked to unlock.
				NormalDialog db = this.UIContainer.CreateNoticeDialog(0, UIStringDatas.GetStringData(UIStringDatas.StringData.Notice), UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm), UIStringDatas.GetStringData(UIStringDatas.StringData.GuestCashBuyNoticeStr), new Action(this.CashBuyProcess), -1f, string.Empty, true, false, false);
				db.OnCancel += new Action(this.UnLockShopTableID);
			}
			else
			{
				this.CashBuyProcess();
			}
		}
		else
		{
			this.BuyPacketSending();
		}
	}

	/// <summary>
	/// Hands the ID to CashBuyer and unlocks at once, so the confirm callback from Trade is never
	/// invoked on the cash path.
	/// </summary>
	private void CashBuyProcess()
	{
		this.m_cashBuyer.CashBuyProcess(m_selectedShopTableID);
		this.UnLockShopTableID();
	}

	/// <summary>
	/// 구매 패킷 전송 함수
	/// </summary>
	private void BuyPacketSending()
	{
		// Blocks input for up to 3 seconds while the request is out.
		Engine.Instance.UIContainer.BlockScreen(false, 3.0f);

		ShopPurchaseRequestPacket BuyPacket = new ShopPurchaseRequestPacket(this.m_selectedShopTableID);

		EventInfoManager.Element elementOut = null;
		// The request is flagged as event goods when event info exists for this table ID.
		BuyPacket.IsEventGoods = Engine.Instance.EventInfoManager.FindShopEventInfo(this.m_selectedShopTableID, out elementOut);

		PacketBoomerangForGameServer<ShopPurchaseRequestPacket, ShopPurchaseConfirmPacket> PB_pur = new PacketBoomerangForGameServer<ShopPurchaseRequestPacket, ShopPurchaseConfirmPacket>(
		BuyPacket,
		UIStringDatas.GetStringData(UIStringDatas.StringData.ServerConnectingFailed),
		UIStringDatas.GetStringData(UIStringDatas.StringData.ServerNotResponse),
		UIStringDatas.GetStringData(UIStringDatas.StringData.Failed));

		// Success goes to ShopBuyConfirmPacket and failure to OnFailPacketReceive; both release
		// the dimmer and the lock.
		this.m_targetMono.StartCoroutine(PB_pur.Go(this.m_targetMono, ShopBuyConfirmPacket, true, OnFailPacketReceive));
	}

	/// <summary>
	/// 구매 패킷 보내는 도중 실패했을 경우 - 옵션창 팝업이 막혀있다면 팝업이 풀릴수 있도록한다.
	/// 재시도할 것인지에 대한 UI는 PacketBoomerang에 있음.
	/// </summary>
	/// <param name="packet"></param>
	private void OnFailPacketReceive(PacketBoomerangResult packet)
	{
		Engine.Instance.UIContainer.DisableDimmer();
		this.UnLockShopTableID();
	}

	/// <summary>
	/// 구매 확인 패킷시 발동되는 함수
	/// </summary>
	/// <param name="packet"></param>
	private void ShopBuyConfirmPacket(ShopPurchaseConfirmPacket packet)
	{
		// The callback must run before UnLockShopTableID, which nulls it.
		if (this.m_ConFirmEvent != null)
		{
			this.m_ConFirmEvent(packet);
		}
		Engine.Instance.UIContainer.DisableDimmer();
		this.UnLockShopTableID();

		// Attendance purchase info is updated from the result after the lock is released.
		AttendEventHelper.UpdatePurchaseInfo(packet.ResultProduct.PurchaseAttendInfos);
	}
}
