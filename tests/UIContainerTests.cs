using System;
using Assets.Script.Engine;
using Assets.Script.HumanResources;
using Assets.Script.MiniGame;
using Assets.Script.Scene;
using Assets.Script.StateMachine;
using ServerLibrary.Packets;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class UIContainerTests : GameTest
{
	private readonly UIContainer m_ui;

	public UIContainerTests()
	{
		m_ui = World.Create().UIContainer;
		Prefabs.Bundle<ShopDialog>(UIBundleType.ShopDialog);
	}

	private static T Shown<T>() where T : Object
	{
		Frames(1);
		return Object.FindObjectOfType<T>();
	}

	[Fact]
	public void QuestMapDialogComesFromTheBundleOfTheCategoryShowing()
	{
		Prefabs.Bundle<QuestMapDialog>(UIBundleType.WorldMapDialog_Main);
		Prefabs.Bundle<QuestMapDialog>(UIBundleType.WorldMapDialog_Extra);
		WorldMapCategorySelector.SetMapDisplayData(WorldMapDisplayType.MainWorldMap, 0, 0, false);
		m_ui.CreateQuestMapDialog();
		Assert.StartsWith("worldmapdialog_main", Shown<QuestMapDialog>().name);

		Object.Destroy(Shown<QuestMapDialog>().gameObject);
		WorldMapCategorySelector.SetMapDisplayData(WorldMapDisplayType.NormalStage2, 2, 0, false);
		m_ui.CreateQuestMapDialog();
		Assert.StartsWith("worldmapdialog_extra", Shown<QuestMapDialog>().name);
		PlayerPrefs.DeleteAll();
	}

	[Fact]
	public void RoyalRankSkillSelectDialogShowsTheRankAndReportsTheSkillClicked()
	{
		RoyalRankSkillSelectDialog prefab = Prefabs.Bundle<RoyalRankSkillSelectDialog>(UIBundleType.MissionDialogs_RoyalRankSkillSelectDialog);
		prefab.m_skillButtons = new[] { Add<UIButton>("skill0", prefab.gameObject), Add<UIButton>("skill1", prefab.gameObject) };
		foreach (UIButton button in prefab.m_skillButtons)
			World.OnClick(button, prefab, "OnButtonClick", true);
		int chosen = -1;
		m_ui.RoyalRankSkillSelectDialog(new RoyalRankInfo { Rank = 3, Name = "Baron" }, i => chosen = i);

		RoyalRankSkillSelectDialog dialog = Shown<RoyalRankSkillSelectDialog>();
		Assert.Equal("Baron", dialog.m_rankLabel.text);
		UICamera.Click(dialog.m_skillButtons[1].gameObject);
		Frames(5);
		Assert.Equal(1, chosen);
		Assert.True(dialog == null);
	}

	[Fact]
	public void StorageDialogGetsTheCallersHandlers()
	{
		Prefabs.Bundle<StorageDialog>(UIBundleType.StorageDialog);
		string calls = "";
		m_ui.CreateStorageDialog(show => calls += "system" + show, tab => calls += " shop" + tab, () => calls += " closed");
		StorageDialog dialog = Shown<StorageDialog>();
		dialog.ShowSystemDialog(true);
		dialog.ShowShopDialog(3);
		dialog.Close();
		Frames(5);
		Assert.Equal("systemTrue shop3 closed", calls);
	}

	[Fact]
	public void FriendsListOpensAtItsTabAndItAndTheSkillDialogLinkTheShop()
	{
		Prefabs.Bundle<FriendsListDialog>(UIBundleType.FriendsListDialog);
		Prefabs.Bundle<SkillDialog>(UIBundleType.SkillDialog);
		int tabSeen = -1;
		m_ui.CreateFriendsListDialog(2, dialog => tabSeen = dialog.startTabIndex);
		m_ui.CreateSkillDialog();
		Shown<FriendsListDialog>().ShowShopDialog(1);
		Shown<SkillDialog>().ShowShopDialog(4);
		ShopDialog[] shops = Object.FindObjectsOfType<ShopDialog>();
		Assert.Equal(2, tabSeen);
		Assert.Equal("Shop", shops[0].m_titleLabel.text);
		Assert.Equal(new[] { 1, 4 }, Array.ConvertAll(shops, shop => shop.TabIndex));
	}

	[Fact]
	public void MailBoxDrawsAboveTheShopUntilClosedAndLinksTheShop()
	{
		MailBoxDialog prefab = Prefabs.Bundle<MailBoxDialog>(UIBundleType.MailBoxDialog);
		prefab.tabContainer = Add<TabContainer>("tabs", prefab.gameObject);
		prefab.tabContainer.m_tabbuttonPrefab = Prefabs.Asset<Tabbutton>();
		Prefabs.Wire(prefab.tabContainer);
		prefab.scrollViewWrap = Add<UIWrapContentEx>("wrap", prefab.gameObject);
		prefab.TopGoodsBarPrefeb = Prefabs.Asset<TopGoodsBar>();
		prefab.GetComponent<UIPanel>().depth = 1;
		m_ui.CreateShopDialog(0);
		UIPanel shopPanel = Object.FindObjectOfType<ShopDialog>().GetComponent<UIPanel>();
		shopPanel.depth = 5;
		Frames(1);
		bool returned = false;
		m_ui.CreateMailBoxDialog(() => returned = true);
		MailBoxDialog mailBox = Shown<MailBoxDialog>();
		Assert.Equal(5, mailBox.GetComponent<UIPanel>().depth);
		Assert.Equal(1, shopPanel.depth);

		TopGoodsBar bar = mailBox.GetComponentInChildren<TopGoodsBar>();
		bar.OnClickShop();
		Assert.Equal(2, Object.FindObjectsOfType<ShopDialog>().Length);
		bar.OnClickClose();
		Assert.True(returned);
		Assert.Equal(5, shopPanel.depth);
	}

	[Fact]
	public void RoomDialogGetsTheMapTicketsAndShopLink()
	{
		Prefabs.Bundle<CreateRoomDialog>(UIBundleType.CreateRoomDialog);
		m_ui.CreateRoomDialog(true, new MapID(1001), null, null, null, 2, 5);
		CreateRoomDialog dialog = Shown<CreateRoomDialog>();
		Assert.Equal(new MapID(1001), dialog.MapID);
		Assert.Equal("2/5", dialog.m_ticketLabel.text);
		dialog.ShowShop(0);
		Assert.Equal(ShopType.Normal, Shown<ShopDialog>().ShopType);
	}

	[Fact]
	public void GameModeDialogUsesTheCallersShopLinkOrTheShopDialog()
	{
		Prefabs.Bundle<ChallengeDialog>(UIBundleType.ChallengeDialog);
		int asked = -1;
		m_ui.CreateGameModeDialog(i => asked = i);
		Shown<ChallengeDialog>().ShowShopDialog(5);
		Assert.Equal(5, asked);
		Assert.Null(Object.FindObjectOfType<ShopDialog>());

		m_ui.CreateGameModeDialog(null);
		Object.FindObjectsOfType<ChallengeDialog>()[1].ShowShopDialog(6);
		Assert.Equal(6, Shown<ShopDialog>().TabIndex);
	}

	[Fact]
	public void InviteDialogsShowPartyOrGuildAndTheNames()
	{
		Prefabs.Bundle<InviteMemberDialog>(UIBundleType.InviteMemberDialog);
		Prefabs.Bundle<InviteMemberDialog>(UIBundleType.InviteGuildMemberDialog);
		m_ui.CreateInviteMemberDialog(false);
		Assert.Equal("Invite", Shown<InviteMemberDialog>().m_titleLabel.text);
		Object.Destroy(Shown<InviteMemberDialog>().gameObject);

		m_ui.CreateInviteGuildMemberDialog(new[] { "Ann", "Bo" });
		InviteMemberDialog dialog = Shown<InviteMemberDialog>();
		Assert.Equal("Invite Guild Members", dialog.m_titleLabel.text);
		Assert.Equal("Ann\nBo", dialog.m_namesLabel.text);
	}

	[Fact]
	public void DivisionDownloadDialogsGetTheCallersCallbacks()
	{
		DataManager data = Prefabs.Build<DataManager>();
		Set(Engine.Instance, "m_dataManager", data);
		Prefabs.Bundle<DivisionDownloadDialog>(UIBundleType.DivisionDownloadDialog);
		Prefabs.Bundle<DivisionDownloadNoticeDialog>(UIBundleType.DivisionDownloadNoticeDialog);
		bool refreshed = false, aborted = false;
		m_ui.CreateDivisionDownloadDialog(() => refreshed = true);
		Shown<DivisionDownloadDialog>().OnClickCancel();
		Assert.True(refreshed);

		m_ui.CreateDivisionDownloadNoticeDialog(() => aborted = true, () => 0.5f, () => "1/2", () => "area 1");
		DivisionDownloadNoticeDialog notice = Shown<DivisionDownloadNoticeDialog>();
		Assert.Equal("1/2", notice.m_progressbarLabel.text);
		notice.OnClickCancal();
		Assert.True(aborted);
	}

	[Fact]
	public void NormalDialogsShowTheCallersTextsAndRunItsCallbacks()
	{
		string calls = "";
		NormalDialog notice = m_ui.CreateNoticeDialog(NoticeType.OK, "Notice", "OK", "Saved", () => calls += "ok");
		Assert.Equal("Saved", notice.m_infoLabel.text);
		Assert.False(notice.m_cancelButton.gameObject.activeSelf);
		UICamera.Click(notice.m_confirmButton.gameObject);

		NormalDialog plain = m_ui.CreateDialog(0, "Buy", "Get", "Free item?", () => calls += " get", () => calls += " no");
		UICamera.Click(plain.m_cancelButton.gameObject);

		NormalDialog goods = m_ui.CreateGoodsDialog(0, "Buy", "Buy", "Sword?", "1,200", PurchaseType.Gem, null, null, string.Empty);
		Assert.Equal("1,200", goods.m_priceLabel.text);
		Assert.Equal("Gem", goods.m_priceIcon.spriteName);

		NormalDialog timed = m_ui.CreateConfirmCancelNoticeDialog(0, "Wait", "OK", "Soon", null, null, 0.5f);
		Frames(10);
		Assert.Equal("ok no", calls);
		Assert.True(notice == null && plain == null && timed == null);
		Assert.True(goods != null);
	}

	[Fact]
	public void BlockScreenBlocksForItsTimeOrUntilDisabled()
	{
		m_ui.BlockScreen(false, 3f);
		Frames(20);
		Assert.True(m_ui.GetDimmer.activeSelf);
		Assert.Equal(0f, m_ui.m_dimmer.alpha);
		Frames(11);
		Assert.False(m_ui.GetDimmer.activeSelf);

		m_ui.BlockScreen(true, 3f);
		m_ui.DisableDimmer();
		Assert.False(m_ui.GetDimmer.activeSelf);
	}

	[Fact]
	public void NoticesGoByThemselvesAndRewardDialogsTellWhenClosed()
	{
		string calls = "";
		Engine.Instance.CreateNotice(false, "Dispatched");
		NoticeWindow notice = Shown<NoticeWindow>();
		Assert.Equal("Dispatched", notice.m_textLabel.text);
		NoticeWindow reward = m_ui.CreateRewardNotice(new RewardInfo(RewardType.RewardMailBox, 1), "Gem Pack");
		reward.DestroyComplete += () => calls += "notice gone";
		Assert.Equal("Gem Pack has been sent to your mail box.", reward.m_textLabel.text);

		ItemRewardCompleteDialog dialog = m_ui.CreateItemRewardCompleteDialog(GetItemCause.Buy, new RewardInfo(RewardType.Gold, 1500), null, () => calls += " closed");
		Assert.Equal("Purchase Complete", dialog.m_titleLabel.text);
		Assert.Equal("Gold x1,500", dialog.m_itemLabel.text);
		Frames(25);
		Assert.True(notice == null);
		UICamera.Click(dialog.m_closeButton.gameObject);
		Frames(5);
		Assert.Equal("notice gone closed", calls);
	}

	[Fact]
	public void HelpDialogShowsItsPageAndTellsWhenClosed()
	{
		bool closed = false;
		m_ui.CreateHelpDialog(HelpType.Help_SplitDownload, SubHelpType.Help_SplitDownload_1, () => closed = true);
		HelpDialog dialog = Shown<HelpDialog>();
		Assert.Equal("Help_SplitDownload_1", dialog.m_pageSprite.spriteName);
		UICamera.Click(dialog.m_closeButton.gameObject);
		Frames(5);
		Assert.True(closed);
	}

	[Fact]
	public void LoadingWaitingDialogStaysHiddenHalfASecondThenFadesInAndGoesWhenDismissed()
	{
		m_ui.CreateLoadingWaitingDialog("Loading");
		LoadingWaitingDialog dialog = Shown<LoadingWaitingDialog>();
		UIPanel panel = dialog.GetComponent<UIPanel>();
		Frames(3);
		Assert.Equal(0f, panel.alpha);
		Frames(5);
		Assert.Equal(1f, panel.alpha);
		m_ui.LoadingWaitingDialogDestroy("Done");
		Assert.Equal("Done", dialog._titleLabel.text);
		Frames(5);
		Assert.True(dialog == null);

		m_ui.ShowLoadingWaitingDialogForPurchaseIAP(true);
		m_ui.ShowLoadingWaitingDialogForPurchaseIAP(false);
		Frames(1);
		Assert.Null(Object.FindObjectOfType<LoadingWaitingDialog>());
	}
}
