using System;
using Assets.Script;
using Assets.Script.AssetBundles;
using Assets.Script.Engine;
using ServerLibrary.Packets;
using UnityEngine;

/// <summary>
/// The game's UI container (its dialog factory part is in AttachComponent.cs): it opens the dialogs,
/// notices and waiting screens under the UI root and hands the callers' callbacks to them.
/// </summary>
public partial class UIContainer : MonoBehaviour
{
	private UIBundleLoader m_bundleLoader;

	private void Awake()
	{
		m_bundleLoader = new UIBundleLoader(transform);
	}

	public HUDScene HudScene { get; set; }

	public GameObject GetDimmer { get { throw new NotImplementedException(); } }

	public void CreateShopDialog(int index)
	{
		throw new NotImplementedException();
	}

	public void CreateShopDialog(ShopType shopType, int index)
	{
		throw new NotImplementedException();
	}

	public void SwapModalDepth(DialogComponent upper, DialogComponent lower)
	{
		throw new NotImplementedException();
	}

	public NormalDialog CreateDialog(int index, string title, string confirmBtn, string info, Action onConfirm, Action onCancel, int depth = 0)
	{
		throw new NotImplementedException();
	}

	public NormalDialog CreateNoticeDialog(NoticeType type, string title, string confirmBtn, string info, Action onConfirm = null, float lifeTime = -1f, string extra = "", bool a = true, bool b = false, bool c = false)
	{
		throw new NotImplementedException();
	}

	public NormalDialog CreateConfirmCancelNoticeDialog(int index, string title, string confirmBtn, string info, Action onConfirm, Action onCancel, float lifeTime = -1f, bool b = false)
	{
		throw new NotImplementedException();
	}

	public NormalDialog CreateGoodsDialog(int index, string title, string confirmBtn, string info, string priceString, PurchaseType purchaseType, Action onConfirm, Action onCancel, string extra)
	{
		throw new NotImplementedException();
	}

	public void CreateHelpDialog(HelpType helpType, SubHelpType subHelpType = SubHelpType.None, Action onClose = null)
	{
		throw new NotImplementedException();
	}

	public void BlockScreen(bool show, float time)
	{
		throw new NotImplementedException();
	}

	public void DisableDimmer()
	{
		throw new NotImplementedException();
	}

	public void CreateLoadingWaitingDialog(string text)
	{
		throw new NotImplementedException();
	}

	public void LoadingWaitingDialogDestroy(string text)
	{
		throw new NotImplementedException();
	}

	public void ShowLoadingWaitingDialogForPurchaseIAP(bool show)
	{
		throw new NotImplementedException();
	}

	public void ShowLoadingWaitingDialogForRecoverIAP(bool show)
	{
		throw new NotImplementedException();
	}

	public void AutoPlayProgressDialogDestroy()
	{
		throw new NotImplementedException();
	}

	public void CreateNotice(bool isTop, string text, Action onClose, string extra, NoticeWindow.CloseType closeType, float time)
	{
		throw new NotImplementedException();
	}

	public NoticeWindow CreateRewardNotice(RewardInfo info, string itemName = null)
	{
		throw new NotImplementedException();
	}

	public ItemRewardCompleteDialog CreateItemRewardCompleteDialog(GetItemCause cause, RewardInfo info, string itemName = null, Action onClose = null)
	{
		throw new NotImplementedException();
	}

	public void CreateItemBuyResultDialog(InventoryItem item, UIDefines.ItemRecieveType type, Action onClose = null, int count = -1, PurchaseType purchaseType = PurchaseType.None, int price = -1, int depth = 0)
	{
		throw new NotImplementedException();
	}

	public void CreateItemBuyResultDialog(StackInventoryItem item, UIDefines.ItemRecieveType type, int depth = 0)
	{
		throw new NotImplementedException();
	}

	public void CreateItemMultiBuyResultDialog(InventoryItem[] items, Action onClose, PurchaseType purchaseType, int price = -1, int shopTableID = -1)
	{
		throw new NotImplementedException();
	}

	public void CreateItemMultiBuyResultDialog(StackInventoryItem[] items, Action onClose, PurchaseType purchaseType, int price = -1, int shopTableID = -1)
	{
		throw new NotImplementedException();
	}

	public void CreateNameChangeDialog(int mailNo, Action<long> onComplete)
	{
		throw new NotImplementedException();
	}

	public void CreateJewarlySelectDialog(int mailNo, Action<long> onComplete, int mailID)
	{
		throw new NotImplementedException();
	}

	public void CreateItemSelectDialog(int mailNo, int index, GradeType grade, Action<long> onComplete)
	{
		throw new NotImplementedException();
	}

	public void CreateEquipItemTypeSelectDialog(int step, GradeType grade, Action<ItemType> onSelect)
	{
		throw new NotImplementedException();
	}

	public void ShowWithdrawalWebView()
	{
		throw new NotImplementedException();
	}

	public void InitChat(ChatType[] chatTypes, int index = 0)
	{
		throw new NotImplementedException();
	}

	public CreatureMarkContainer GetCretureMarkContainer()
	{
		throw new NotImplementedException();
	}

	public SpeechBubbleContainer GetSpeechBubbleContainers()
	{
		throw new NotImplementedException();
	}

	public CommonMenuBar CreateCommonMenuBar(Transform parent)
	{
		throw new NotImplementedException();
	}

	public void CreateInventoryDialog(Action<bool> onShowOtherWindow)
	{
		throw new NotImplementedException();
	}

	public void CreateAuctionDialog(string authKey)
	{
		throw new NotImplementedException();
	}
}
