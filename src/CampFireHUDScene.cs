/*
 * Runs the camp HUD. Start caches the UIContainer and the UITweener, sets the mail, inventory and
 * event badges, and sets up chat, while Update refreshes the inventory badge every frame.
 * SetMyCampUI chooses between the own-camp and other-camp layouts; for the own camp it creates the
 * top goods bar and the common menu bar once and wires delegates into them. Clicks go through
 * OnButtonClick, which slides the menu bar out and then opens a dialog, raises a delegate or
 * requests the auction. ShowHUD is the one visibility switch used by the storage, inventory and
 * SetVisibleUI paths.
 */
using System;
using System.Collections.Generic;
using Assets.Script;
using Assets.Script.Engine;
using GameDataLibrary;
using ServerLibrary.Packets;
using UnityEngine;
using Object = System.Object;
public class CampFireHUDScene : HUDScene
{
	public VillageTypeTopGoodsBar m_topgoodsBarPrefab;

	// MyCamp UI
	public GameObject m_myCamp;
	// OtherCamp UI
	public GameObject m_otherCamp;

	//상단 텍스트
	public UILabel m_knightageTitleLabel;
	public UILabel m_knightageDescLabel;

	public UIButton m_mailButton;
	public GameObject m_mailBadge;
	public UIButton m_gotoVillageButton;
	public UIButton m_gotoVillageButton2;
	public UIButton m_storageButton;
	public UIButton m_shopButton;
	public UIButton m_inventoryButton;
	public UIButton m_questionButton;
	public GameObject m_inventoryNewBadge;
	public UIButton m_characterButton;

	public UISprite m_interactionObjectContainer;

	public UIScrollView   m_menuScrollView;

	//데이터 하나당 하나의 메뉴 버튼을 만드는 렌더러
	public UIPanel         m_menuPanel;
	public UIGrid          m_menuGrid;
	public VillageMenuRenderer m_menuRenderer;

	// Modal창
	public GameObject m_modal;

	// Event badge
	public EventBadge[] m_villageEventBadge;

	//유저 친구창을 띄우는 대리자
	public Action<FriendsListDialog> OnFriendListDialog;
	//유저 창고창을 띄우는 대리자
	public Action<Action> OnStorageButtonClick;
	//다른 마을로 이동하는 대리자
	public Action<int> OnChangeVillage;
	//마을에 나가는대리자
	public Action OnExitButtonClick;
	public Action OnMoveToSelectCharacterSceneDelegate;

	// 친구창을 생성하는 대리자
	public Action<int> OnCreateFriendListDialog;
	// 출석창을 생성하는 대리자
	public Action OnCreateTimeLimitDialog;
	// 임무창을 생성하는 대리자
	public Action<int> OnCreateMissionDialog;

	private CommonMenuBar m_commonMenuBar;
	private UIContainer m_uiContainer;
	private UITweener showTweener;

	/// <summary>
	/// Set by InteractionObjectState. While it is false, OnButtonClick ignores every click.
	/// </summary>
	private bool m_buttonState = true;
	/// <summary>
	/// Starts true, so a first ShowHUD(true) returns at once without tweening.
	/// </summary>
	private bool isShow = true;

	[SerializeField]
	private UIButton m_InviteFriendButton;
	[SerializeField]
	private UILabel m_InviteFriendText;
	private Action m_FuncInviteFriend;

	public Action OnInviteFriend
	{
		get { return m_FuncInviteFriend; }
		set { m_FuncInviteFriend = value; } 
	}

	/// <summary>
	/// m_uiContainer is cached first because InitChat and the later dialog calls go through it.
	/// </summary>
	private void Start()
	{
		m_uiContainer = Assets.Script.Engine.Engine.Instance.UIContainer;
		showTweener = GetComponent<UITweener>();

		SetMailNewBadge();
		SetInventoryNewArrivalItemBadge();


		SetVillageEventBadge();
		InitChat();
	}

	/// <summary>
	/// Polling every frame keeps the inventory badge in step with new arrivals without any event.
	/// </summary>
	private void Update()
	{
		SetInventoryNewArrivalItemBadge();
	}

	private void InitChat()
	{
		ChatType[] allowTypeList =
		{
			Assets.Script.Engine.ChatType.All,
			Assets.Script.Engine.ChatType.Village,
			Assets.Script.Engine.ChatType.Whisper,
			Assets.Script.Engine.ChatType.Guild
		};
		// Chat is limited to the four listed channel types.
		m_uiContainer.InitChat(allowTypeList, 1);
	}

	private void InitOtherGoToVillageButton()
	{
		// Expects a child named "Sprite" under the second village button. Its icon depends on
		// whether the local data is in village state.
		UISprite spr = m_gotoVillageButton2.transform.FindChild("Sprite").GetComponent<UISprite>();

		if (LocalDataContainer.IsVillageState)
			spr.spriteName = "VillageIcon";
		else
			spr.spriteName = "town_camp";
	}

	// 싱글톤 데이터를 받고 마을이벤트 점을 찍는다.  
	private void SetVillageEventBadge()
	{
		for (int i = 0; i < m_villageEventBadge.Length; i++)
		{
			m_villageEventBadge[i].SetEventBadge();
		}
	}

	/// <summary>
	/// The invite button is hidden only for FriendList. An invited list disables it with the
	/// already-invited text, and random and request lists enable it with the invite text. Any other
	/// type keeps the previous enabled state and text.
	/// </summary>
	public void SetFriendListType(FriendListType eType)
	{
		m_InviteFriendButton.gameObject.SetActive(eType != FriendListType.FriendList);

		if (eType == FriendListType.InvitedFriendList)
		{
			m_InviteFriendButton.isEnabled = false;
			m_InviteFriendText.text = UIStringDatas.GetStringData(UIStringDatas.StringData.AlreadyInviteFriend); 
		}
		else if (eType == FriendListType.RandomList || eType== FriendListType.RequestFriendList)
		{
			m_InviteFriendButton.isEnabled = true;
			m_InviteFriendText.text = UIStringDatas.GetStringData(UIStringDatas.StringData.InviteFriendButton);
		}
	}

	/// <summary>
	/// Returns early when the state is unchanged or no UITweener exists, so repeated calls don't
	/// replay tweens. Otherwise it toggles the top goods bar and fades the creature marks and
	/// speech bubbles over 0.2 seconds. It then plays the tweener forward to show or in reverse to
	/// hide, and shows or hides the common menu bar.
	/// </summary>
	public void ShowHUD(bool isShow_)
	{
		if (isShow == isShow_ || showTweener == null)
			return;

		isShow = isShow_;

		m_villageTypeTopGoodsBar.gameObject.SetActive(isShow);
		m_uiContainer.GetCretureMarkContainer().SetContainerVisibleMode(isShow, 0.2f);
		m_uiContainer.GetSpeechBubbleContainers().SetContainerVisibleMode(isShow, 0.2f);

		if (isShow)
		{
			showTweener.PlayForward();
		}
		else
		{
			showTweener.PlayReverse();
		}

		m_commonMenuBar.Show(isShow);
	}

	/// <summary>
	/// The flag is inverted, so true hides the HUD.
	/// </summary>
	public override void SetVisibleUI(bool val)
	{
		ShowHUD(!val);
	}

	/// <summary>
	/// For another player's camp, the title uses the user name of the first non-null creature. If
	/// every entry is null, the labels keep their previous text.
	/// </summary>
	public void SetMyCampUI(bool isMyCamp, Dictionary<int, CreatureInfo> creatureInfos)
	{
		m_myCamp.SetActive(isMyCamp);
		m_otherCamp.SetActive(!isMyCamp);

		if (isMyCamp == true)
		{
			// The goods bar and menu bar are created only on the first own-camp call. Later calls
			// only refresh the goods bar's data and its dialog hook.
			if (m_villageTypeTopGoodsBar == null)
			{
				m_villageTypeTopGoodsBar = Instantiate(m_topgoodsBarPrefab);
				m_villageTypeTopGoodsBar.transform.parent = transform; //부모 오브젝트를 설정.
				m_villageTypeTopGoodsBar.transform.localScale = Vector3.one;
				m_villageTypeTopGoodsBar.transform.localPosition = Vector3.zero;
			}
			m_villageTypeTopGoodsBar.SetData(OnCleateShopDialog, villageUI);
			m_villageTypeTopGoodsBar.onShowDialog = SetCommonMeneBarSlideInOut;

			if (m_commonMenuBar == null)
			{
				m_commonMenuBar = Assets.Script.Engine.Engine.Instance.UIContainer.CreateCommonMenuBar(transform);
				// The delegates are copied into the menu bar here, so handlers assigned to this
				// HUD after the bar exists do not reach it.
				m_commonMenuBar.OnChangeVillageDelegate = OnChangeVillage;
				m_commonMenuBar.ModalOfHudScene = m_modal;
				m_commonMenuBar.OnCreateFriendListDialog = OnCreateFriendListDialog;
				m_commonMenuBar.onUseBuffEvent = villageUI.OnClickUseBuffEvent;
				m_commonMenuBar.OnCreateTimeLimitDialog = OnCreateTimeLimitDialog;
				m_commonMenuBar.OnCreateMissionDialog = OnCreateMissionDialog;
				m_commonMenuBar.OnActionDialog = ReqEnterAuction;

				m_commonMenuBar.Initialize();
			}
		}
		else
		{
			foreach (CreatureInfo info in creatureInfos.Values)
			{
				if (info == null)
				{
					continue;
				}

				m_knightageTitleLabel.text = string.Format(UIStringDatas.GetStringData(UIStringDatas.StringData.CampTitleFormat), info.UserName);
				m_knightageDescLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.CampSelectCharacterForMoreInfo);
				break;
			}
			InitOtherGoToVillageButton();
		}
		// 전체 UI 활성화.
		ShowHUD(true);
	}

	public void InvalidateCommonMenuButtons()
	{
		if (m_commonMenuBar != null)
		{
			m_commonMenuBar.OnMissionsUpdated();
		}
	}

	/// <summary>
	/// Relies on m_commonMenuBar, which only the own-camp path of SetMyCampUI creates. The notice
	/// is the village id followed by a space and the channel text; for example, id 3 gives "3 "
	/// plus that string.
	/// </summary>
	public void SetVillageState(int villageId)
	{
		Assets.Script.Engine.Engine.Instance.VillageID = villageId;
		m_commonMenuBar.Invalidate();

		setNoticeLabel(0, Assets.Script.Engine.Engine.Instance.VillageID + " " + UIStringDatas.GetStringData(UIStringDatas.StringData.InCommingChannel));
	}

	/// <summary>
	/// Slides the menu bar out before opening the shop. The top goods bar also routes its shop
	/// requests here.
	/// </summary>
	private void OnCleateShopDialog(int index)
	{
		SetCommonMeneBarSlideInOut(false);
		m_uiContainer.CreateShopDialog(index);
	}

	//menber 계열이 아니라, 자신에 대한 정보를 표기할 때 쓰이는 함수.
	public void SetCharacter(int classID)
	{
		if (m_villageTypeTopGoodsBar != null)
		{
			m_villageTypeTopGoodsBar.SetCharacterIcon(classID);
			m_villageTypeTopGoodsBar.SetCharacterInfo();

		}
	}

	/// <summary>
	/// Fades the interaction container to full or zero alpha over 0.3 seconds. The same flag gates
	/// OnButtonClick.
	/// </summary>
	public void InteractionObjectState(bool state)
	{
		m_buttonState = state;
		TweenAlpha a = TweenAlpha.Begin(m_interactionObjectContainer.gameObject, 0.3f, state ? 1 : 0);
		a.method = UITweener.Method.EaseOut;
	}

	public void OnButtonClick(GameObject target)
	{
		if (m_buttonState == false)
			return;

		// Every accepted click slides the menu bar out before running its own action.
		SetCommonMeneBarSlideInOut(false);

		if (target == m_gotoVillageButton.gameObject
			|| target == m_gotoVillageButton2.gameObject)
		{
			// Both village buttons invoke the exit delegate directly, so it must be assigned.
			OnExitButtonClick();

		}
		else if (target == m_mailButton.gameObject)
		{
			ShowMailBox();
		}
		else if (target == m_storageButton.gameObject)
		{
			ShowStorageDialog();
		}
		else if (target == m_shopButton.gameObject)
		{
			OnCleateShopDialog(0);
		}
		else if (target == m_characterButton.gameObject)
		{
			OnMoveToSelectCharacterSceneDelegate();
		}
		else if (target == m_inventoryButton.gameObject)
		{
			showInventoryDialog();
		}
		else if (target == m_questionButton.gameObject)
		{
			ShowHelpDialog();
		}
		else if (target == m_InviteFriendButton.gameObject)
		{
			ShowInviteFriend();
		}
	}

	private void ShowHelpDialog()
	{
		Assets.Script.Engine.Engine.Instance.UIContainer.CreateHelpDialog(HelpType.Help_Camp);
	}

	public void OnSelectCreature()
	{
		if (m_commonMenuBar != null)
		{
			m_commonMenuBar.Invalidate();
		}
	}

	public void OnClickCollider()
	{
		SetCommonMeneBarSlideInOut(false);
	}

	/// <summary>
	/// Skips when no menu bar exists yet. Otherwise it slides only when the bar's current slide
	/// state differs from the one requested.
	/// </summary>
	private void SetCommonMeneBarSlideInOut(bool state)
	{
		if (m_commonMenuBar == false)
			return;

		if (m_commonMenuBar.isSlideIn != state)
			m_commonMenuBar.Slide(state);
	}

	private void showInventoryDialog()
	{
		Assets.Script.Engine.Engine.Instance.UIContainer.CreateInventoryDialog(OnShowOtherWindow);
		// Opening the inventory clears the badge; the bag takes its new items as seen, so the next
		// Update keeps it off.
		m_inventoryNewBadge.SetActive(false);
	}

	/// <summary>
	/// Hides the HUD and hands OnStorageDispose to the storage handler, which shows the HUD again
	/// when called.
	/// </summary>
	private void ShowStorageDialog()
	{
		ShowHUD(false);
		OnStorageButtonClick(OnStorageDispose);
	}

	private void OnStorageDispose()
	{
		ShowHUD(true);
	}

	private void ShowMailBox()
	{
		m_uiContainer.CreateMailBoxDialog(OnCloseMailBox);
	}

	/// <summary>
	/// Callback for the inventory dialog: true hides the HUD and false shows it.
	/// </summary>
	private void OnShowOtherWindow(bool isShow)
	{
		ShowHUD(!isShow);
	}

	private void ShowInviteFriend()
	{
		if (m_FuncInviteFriend != null)
			m_FuncInviteFriend();
	}

	/// <summary>
	/// Recounts mail after the mailbox closes, so the badge follows the count left at that point.
	/// </summary>
	private void OnCloseMailBox()
	{
		SetMailNewBadge();
	}
	
	public void SetMailNewBadge()
	{
		// The badge is on whenever GetTotalMailCount is above zero.
		bool hasNewMail = Assets.Script.Engine.Engine.Instance.MailBoxManager.GetTotalMailCount() > 0;
		m_mailBadge.gameObject.SetActive(hasNewMail);
	}

	private void SetInventoryNewArrivalItemBadge()
	{
		bool hasNewArrivalItem = Assets.Script.Engine.Engine.Instance.InventoryManager.HasNewArrivalAllItems();
		m_inventoryNewBadge.SetActive(hasNewArrivalItem);
	}

	/// <summary>
	/// Opens a waiting dialog, then runs the enter-auction request as a coroutine on this
	/// component. On success it closes the waiting dialog and opens the auction dialog with the
	/// returned AuthKey. On failure it only closes the waiting dialog.
	/// </summary>
	private void ReqEnterAuction()
	{
		EnterAuctionRequestPacket enterAuction = new EnterAuctionRequestPacket();
		PacketBoomerangForGameServer<EnterAuctionRequestPacket, EnterAuctionConfirmPacket> boomerang = new PacketBoomerangForGameServer<EnterAuctionRequestPacket, EnterAuctionConfirmPacket>(enterAuction);
		Assets.Script.Engine.Engine.Instance.UIContainer.CreateLoadingWaitingDialog("Load Action Pages..");
		StartCoroutine(boomerang.Go(this,
						(EnterAuctionConfirmPacket ack) =>
						{
							Assets.Script.Engine.Engine.Instance.UIContainer.LoadingWaitingDialogDestroy("Load Auction Complete!");
							Assets.Script.Engine.Engine.Instance.UIContainer.CreateAuctionDialog(ack.AuthKey);
						},
				true,
				(PacketBoomerangResult result) =>
						{
							Assets.Script.Engine.Engine.Instance.UIContainer.LoadingWaitingDialogDestroy("Load Auction Failed!");
						}));
	}

}
