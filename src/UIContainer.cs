using System;
using Assets.Script.AssetBundles;
using Assets.Script.Engine;
using Assets.Script.Equipment.Runestone;
using ServerLibrary.Packets;
using UnityEngine;

/// <summary>
/// The game's UI container (its dialog factory part is in AttachComponent.cs): it opens the dialogs,
/// notices and waiting screens under the UI root and hands the callers' callbacks to them.
/// </summary>
public partial class UIContainer : MonoBehaviour
{
	public NormalDialog m_normalDialog;
	public LoadingWaitingDialog m_loadingWaitingDialog;
	public NoticeWindow m_noticeWindow;
	public ItemRewardCompleteDialog m_itemRewardCompleteDialog;
	public HelpDialog m_helpDialog;
	/// <summary>
	/// The dialogs with no UI bundle of their own: the result of a purchase or claimed mail (one
	/// item or several), the mail box's choices and the split download's delete notice.
	/// </summary>
	public ItemBuyResultDialog m_itemBuyResultDialog;
	public NameChangeDialog m_nameChangeDialog;
	public JewarlySelectDialog m_jewarlySelectDialog;
	public ItemSelectDialog m_itemSelectDialog;
	public EquipItemTypeSelectDialog m_equipItemTypeSelectDialog;
	public DivisionDeleteNoticeDialog m_divisionDeleteNoticeDialog;
	/// <summary>
	/// The chat window's tabs, the containers of the creatures' marks and speech bubbles, and the
	/// prefabs of the menu bar and the auction house.
	/// </summary>
	public UIToggle[] m_chatTabs;
	public CreatureMarkContainer m_creatureMarkContainer;
	public SpeechBubbleContainer m_speechBubbleContainer;
	public CommonMenuBar m_commonMenuBar;
	public AuctionDialog m_auctionDialog;
	/// <summary>
	/// The full-screen blocker over the dialogs: it takes every touch while it is active, and
	/// darkens what lies under it when shown with its dim.
	/// </summary>
	public UIWidget m_dimmer;
	/// <summary>
	/// The auto play's progress dialog while one is showing (auto play opens it).
	/// </summary>
	public DialogComponent m_autoPlayProgressDialog;

	private const float DimmerAlpha = 0.5f;
	private const int TopDepth = 100;
	private const float RewardNoticeTime = 2f;

	private static readonly UIStringDatas.StringData[] m_chatTabNames = { UIStringDatas.StringData.ChatTargetAll, UIStringDatas.StringData.ChatTargetBattle, UIStringDatas.StringData.ChatTargetWhisper, UIStringDatas.StringData.ChatTargetGuild, UIStringDatas.StringData.ChatTargetVillage };

	private UIBundleLoader m_bundleLoader;
	private LoadingWaitingDialog m_openLoadingWaitingDialog;

	private void Awake()
	{
		m_bundleLoader = new UIBundleLoader(transform);
	}

	public HUDScene HudScene { get; set; }

	public GameObject GetDimmer { get { return m_dimmer.gameObject; } }

	public void CreateShopDialog(int index)
	{
		CreateShopDialog(ShopType.Normal, index);
	}

	public void CreateShopDialog(ShopType shopType, int index)
	{
		m_bundleLoader.OnLoadFromAssetBundle<ShopDialog>(UIBundleType.ShopDialog, dialog =>
		{
			dialog.SetData(shopType, index);
		});
	}

	/// <summary>
	/// Draws upper above lower by swapping their panel depths when upper is the lower one; lower
	/// gets its own depth back through ResetDepth. Nothing happens without a lower dialog.
	/// </summary>
	public void SwapModalDepth(DialogComponent upper, DialogComponent lower)
	{
		if (lower == null)
			return;

		UIPanel upperPanel = upper.GetComponent<UIPanel>();
		UIPanel lowerPanel = lower.GetComponent<UIPanel>();
		if (upperPanel.depth < lowerPanel.depth)
		{
			int depth = upperPanel.depth;
			upperPanel.depth = lowerPanel.depth;
			lowerPanel.depth = depth;
		}
	}

	public NormalDialog CreateDialog(int index, string title, string confirmBtn, string info, Action onConfirm, Action onCancel, int depth = 0)
	{
		return OpenNormalDialog(index, title, confirmBtn, info, onConfirm, onCancel, -1f, true, depth);
	}

	/// <summary>
	/// A notice with only its confirm button unless canCancel; closeOnClick false leaves it open
	/// after a click, and isTop draws it above the other dialogs.
	/// </summary>
	public NormalDialog CreateNoticeDialog(NoticeType type, string title, string confirmBtn, string info, Action onConfirm = null, float lifeTime = -1f, string subInfo = "", bool closeOnClick = true, bool canCancel = false, bool isTop = false)
	{
		NormalDialog dialog = OpenNormalDialog((int)type, title, confirmBtn, info, onConfirm, null, lifeTime, canCancel, isTop ? TopDepth : 0);
		dialog.SetSubInfo(subInfo);
		dialog.CloseOnClick = closeOnClick;
		return dialog;
	}

	public NormalDialog CreateConfirmCancelNoticeDialog(int index, string title, string confirmBtn, string info, Action onConfirm, Action onCancel, float lifeTime = -1f, bool isTop = false)
	{
		return OpenNormalDialog(index, title, confirmBtn, info, onConfirm, onCancel, lifeTime, true, isTop ? TopDepth : 0);
	}

	/// <summary>
	/// The buying question: the price with its currency beside the message.
	/// </summary>
	public NormalDialog CreateGoodsDialog(int index, string title, string confirmBtn, string info, string priceString, PurchaseType purchaseType, Action onConfirm, Action onCancel, string subInfo)
	{
		NormalDialog dialog = OpenNormalDialog(index, title, confirmBtn, info, onConfirm, onCancel, -1f, true, 0);
		dialog.SetPrice(priceString, purchaseType);
		dialog.SetSubInfo(subInfo);
		return dialog;
	}

	private NormalDialog OpenNormalDialog(int index, string title, string confirmBtn, string info, Action onConfirm, Action onCancel, float lifeTime, bool canCancel, int depth)
	{
		NormalDialog dialog = Instantiate(m_normalDialog, transform);
		if (depth != 0)
			dialog.GetComponent<UIPanel>().depth = depth;
		dialog.OnConfirm = onConfirm;
		dialog.OnCancel = onCancel;
		dialog.setData(index, title, confirmBtn, info, lifeTime, canCancel);
		return dialog;
	}

	public void CreateHelpDialog(HelpType helpType, SubHelpType subHelpType = SubHelpType.None, Action onClose = null)
	{
		HelpDialog dialog = Instantiate(m_helpDialog, transform);
		dialog.SetData(helpType, subHelpType);
		dialog.OnDispose += onClose;
	}

	/// <summary>
	/// Takes every touch for time seconds, or until DisableDimmer; show also dims the screen.
	/// </summary>
	public void BlockScreen(bool show, float time)
	{
		m_dimmer.alpha = show ? DimmerAlpha : 0f;
		m_dimmer.gameObject.SetActive(true);
		CancelInvoke("DisableDimmer");
		Invoke("DisableDimmer", time);
	}

	public void DisableDimmer()
	{
		CancelInvoke("DisableDimmer");
		m_dimmer.gameObject.SetActive(false);
	}

	public void CreateLoadingWaitingDialog(string text)
	{
		ShowLoadingWaitingDialog(text, false);
	}

	/// <summary>
	/// Shows the last text on the open waiting dialog and lets it go; nothing when none is open.
	/// </summary>
	public void LoadingWaitingDialogDestroy(string text)
	{
		if (m_openLoadingWaitingDialog == null)
			return;

		m_openLoadingWaitingDialog.setDataWithoutAnimation(text);
		m_openLoadingWaitingDialog.TryKill();
		m_openLoadingWaitingDialog = null;
	}

	public void ShowLoadingWaitingDialogForPurchaseIAP(bool show)
	{
		if (show)
			ShowLoadingWaitingDialog(UIStringDatas.GetStringData(UIStringDatas.StringData.IAPLoadingMessagePurchasing), true);
		else
			LoadingWaitingDialogDestroy(null);
	}

	public void ShowLoadingWaitingDialogForRecoverIAP(bool show)
	{
		if (show)
			ShowLoadingWaitingDialog(UIStringDatas.GetStringData(UIStringDatas.StringData.IAPLoadingMessageRecovering), true);
		else
			LoadingWaitingDialogDestroy(null);
	}

	/// <summary>
	/// One waiting dialog at a time: a second call only changes its text.
	/// </summary>
	private void ShowLoadingWaitingDialog(string text, bool isIAP)
	{
		if (m_openLoadingWaitingDialog == null)
			m_openLoadingWaitingDialog = Instantiate(m_loadingWaitingDialog, transform);
		m_openLoadingWaitingDialog.setData(text, isIAP);
	}

	public void AutoPlayProgressDialogDestroy()
	{
		if (m_autoPlayProgressDialog != null)
			m_autoPlayProgressDialog.Close();
		m_autoPlayProgressDialog = null;
	}

	/// <summary>
	/// A notice window with the text (and the sub text under it); onClose runs when it goes, after
	/// time seconds with CloseType.Timer. isTop draws it above the dialogs.
	/// </summary>
	public NoticeWindow CreateNotice(bool isTop, string text, Action onClose, string subText, NoticeWindow.CloseType closeType, float time)
	{
		NoticeWindow notice = Instantiate(m_noticeWindow, transform);
		if (isTop)
			notice.GetComponent<UIPanel>().depth = TopDepth;
		notice.DestroyComplete += onClose;
		notice.SetData(text, subText, closeType, time);
		return notice;
	}

	/// <summary>
	/// Shows a reward the player got, or, for mail-box rewards, that the reward (named itemName
	/// when given) went to the mail box.
	/// </summary>
	public NoticeWindow CreateRewardNotice(RewardInfo info, string itemName = null)
	{
		string text = info.RewardType == RewardType.RewardMailBox ? UIStringDatas.GetStringData(UIStringDatas.StringData.ResultSendToMailBox) : info.GetText();
		return CreateNotice(false, string.IsNullOrEmpty(itemName) ? text : itemName + " " + text, null, string.Empty, NoticeWindow.CloseType.Timer, RewardNoticeTime);
	}

	public ItemRewardCompleteDialog CreateItemRewardCompleteDialog(GetItemCause cause, RewardInfo info, string itemName = null, Action onClose = null)
	{
		ItemRewardCompleteDialog dialog = Instantiate(m_itemRewardCompleteDialog, transform);
		dialog.SetData(cause, info, itemName);
		dialog.OnDispose += onClose;
		return dialog;
	}

	public void CreateItemBuyResultDialog(InventoryItem item, UIDefines.ItemRecieveType type, Action onClose = null, int count = -1, PurchaseType purchaseType = PurchaseType.None, int price = -1, int depth = 0)
	{
		OpenItemBuyResultDialog(type, ItemBuyResultDialog.ItemText(item), price, depth, onClose);
	}

	public void CreateItemBuyResultDialog(StackInventoryItem item, UIDefines.ItemRecieveType type, int depth = 0)
	{
		OpenItemBuyResultDialog(type, ItemBuyResultDialog.ItemText(item), -1, depth, null);
	}

	public void CreateItemMultiBuyResultDialog(InventoryItem[] items, Action onClose, PurchaseType purchaseType, int price = -1, int shopTableID = -1)
	{
		OpenItemMultiBuyResultDialog(Array.ConvertAll(items, ItemBuyResultDialog.ItemText), onClose, purchaseType, price);
	}

	public void CreateItemMultiBuyResultDialog(StackInventoryItem[] items, Action onClose, PurchaseType purchaseType, int price = -1, int shopTableID = -1)
	{
		OpenItemMultiBuyResultDialog(Array.ConvertAll(items, ItemBuyResultDialog.ItemText), onClose, purchaseType, price);
	}

	public void CreateNameChangeDialog(int mailNo, Action<long> onComplete)
	{
		Instantiate(m_nameChangeDialog, transform).SetData(mailNo, onComplete);
	}

	public void CreateJewarlySelectDialog(int mailNo, Action<long> onComplete, int mailID)
	{
		Instantiate(m_jewarlySelectDialog, transform).SetData(mailNo, onComplete, mailID);
	}

	public void CreateItemSelectDialog(int mailNo, int index, GradeType grade, Action<long> onComplete)
	{
		Instantiate(m_itemSelectDialog, transform).SetData(mailNo, index, grade, onComplete);
	}

	public void CreateEquipItemTypeSelectDialog(int step, GradeType grade, Action<ItemType> onSelect)
	{
		Instantiate(m_equipItemTypeSelectDialog, transform).SetData(step, grade, onSelect);
	}

	/// <summary>
	/// Opens the page of the purchase withdrawal terms in the browser.
	/// </summary>
	public void ShowWithdrawalWebView()
	{
		Application.OpenURL(Config.WithdrawalInfoURL);
	}

	/// <summary>
	/// The chat window shows a tab for each of the channels, in that order, and opens at the tab
	/// of index; the tabs past them are hidden.
	/// </summary>
	public void InitChat(ChatType[] chatTypes, int index = 0)
	{
		for (int i = 0; i < m_chatTabs.Length; i++)
		{
			m_chatTabs[i].gameObject.SetActive(i < chatTypes.Length);
			if (i < chatTypes.Length)
				m_chatTabs[i].GetComponentInChildren<UILabel>().text = UIStringDatas.GetStringData(m_chatTabNames[(int)chatTypes[i]]);
		}
		m_chatTabs[index].value = true;
	}

	public CreatureMarkContainer GetCretureMarkContainer()
	{
		return m_creatureMarkContainer;
	}

	public SpeechBubbleContainer GetSpeechBubbleContainers()
	{
		return m_speechBubbleContainer;
	}

	public CommonMenuBar CreateCommonMenuBar(Transform parent)
	{
		return Instantiate(m_commonMenuBar, parent);
	}

	/// <summary>
	/// onShowOtherWindow hears true when the bag opens and false when it closes.
	/// </summary>
	public void CreateInventoryDialog(Action<bool> onShowOtherWindow)
	{
		m_bundleLoader.OnLoadFromAssetBundle<InventoryDialog>(UIBundleType.InventoryDialog, dialog =>
		{
			if (onShowOtherWindow == null)
				return;
			onShowOtherWindow(true);
			dialog.OnDispose += () => onShowOtherWindow(false);
		});
	}

	public void CreateAuctionDialog(string authKey)
	{
		Instantiate(m_auctionDialog, transform).SetData(authKey);
	}

	public DivisionDeleteNoticeDialog CreateDivisionDeleteNoticeDialog(string desc)
	{
		DivisionDeleteNoticeDialog dialog = Instantiate(m_divisionDeleteNoticeDialog, transform);
		dialog.SetData(desc);
		return dialog;
	}

	/// <summary>
	/// The items carry no grade, so the title is the plain one of how they came.
	/// </summary>
	private void OpenItemBuyResultDialog(UIDefines.ItemRecieveType type, string itemText, int price, int depth, Action onClose)
	{
		Instantiate(m_itemBuyResultDialog, transform).SetData(UIDefines.GetReciveTypeTitleString(type, GradeType.D), itemText, price, depth, onClose);
	}

	/// <summary>
	/// Mail items are rewards; anything else was bought.
	/// </summary>
	private void OpenItemMultiBuyResultDialog(string[] itemTexts, Action onClose, PurchaseType purchaseType, int price)
	{
		UIDefines.ItemRecieveType type = purchaseType == PurchaseType.MailItem ? UIDefines.ItemRecieveType.Reward : UIDefines.ItemRecieveType.Buy;
		OpenItemBuyResultDialog(type, string.Join("\n", itemTexts), price, 0, onClose);
	}
}
