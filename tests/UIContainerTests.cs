/*
 * Checks that UIContainer's Create methods load each dialog from its bundle and pass it the
 * caller's data and callbacks, and that the block screen and loading dialog keep their timing.
 * Each test builds a world and the camp shop scene in its constructor, registers the bundles it
 * will open, then reads the dialog with Opened, which runs a frame before looking.
 */
using System;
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
		CampScene.Shop();
	}

	/// <summary>
	/// The T opened last, after a frame.
	/// </summary>
	private static T Opened<T>() where T : Component
	{
		Frames(1);
		return Shown<T>();
	}

	[Fact]
	public void QuestMapDialogComesFromTheBundleOfTheCategoryShowing()
	{
		// The MainWorldMap category picks the main bundle and NormalStage2 picks the extra one, as
		// the name prefix shows. The first dialog is destroyed so that the second Opened finds the
		// new one.
		Prefabs.Bundle<QuestMapDialog>(UIBundleType.WorldMapDialog_Main);
		Prefabs.Bundle<QuestMapDialog>(UIBundleType.WorldMapDialog_Extra);
		WorldMapCategorySelector.SetMapDisplayData(WorldMapDisplayType.MainWorldMap, 0, 0, false);
		m_ui.CreateQuestMapDialog();
		Assert.StartsWith("worldmapdialog_main", Opened<QuestMapDialog>().name);

		Object.Destroy(Opened<QuestMapDialog>().gameObject);
		WorldMapCategorySelector.SetMapDisplayData(WorldMapDisplayType.NormalStage2, 2, 0, false);
		m_ui.CreateQuestMapDialog();
		Assert.StartsWith("worldmapdialog_extra", Opened<QuestMapDialog>().name);
		PlayerPrefs.DeleteAll();
	}

	[Fact]
	public void RoyalRankSkillSelectDialogShowsTheRankAndReportsTheSkillClicked()
	{
		RoyalRankSkillSelectDialog prefab = Prefabs.Bundle<RoyalRankSkillSelectDialog>(UIBundleType.MissionDialogs_RoyalRankSkillSelectDialog);
		// Both skill buttons are wired to OnButtonClick with the button passed. Clicking the
		// second reports index 1, and five frames later the dialog is destroyed, so Unity's ==
		// null holds.
		prefab.m_skillButtons = new[] { Prefabs.Child<UIButton>("skill0", prefab.gameObject), Prefabs.Child<UIButton>("skill1", prefab.gameObject) };
		foreach (UIButton button in prefab.m_skillButtons)
			World.OnClick(button, prefab, "OnButtonClick", true);
		int chosen = -1;
		m_ui.RoyalRankSkillSelectDialog(new RoyalRankInfo { Rank = 3, Name = "Baron" }, i => chosen = i);

		RoyalRankSkillSelectDialog dialog = Opened<RoyalRankSkillSelectDialog>();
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
		// Each handler appends to calls, so the final string shows both the order and the
		// arguments: true from ShowSystemDialog, 3 from ShowShopDialog, then the close callback.
		m_ui.CreateStorageDialog(show => calls += "system" + show, tab => calls += " shop" + tab, () => calls += " closed");
		StorageDialog dialog = Opened<StorageDialog>();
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
		// The friends list opened at tab 2 hands itself to the callback. Each dialog's
		// ShowShopDialog opens its own ShopDialog at the tab given, and both are found, with tabs
		// 1 and 4 and the title Shop.
		m_ui.CreateFriendsListDialog(2, dialog => tabSeen = dialog.startTabIndex);
		m_ui.CreateSkillDialog();
		Opened<FriendsListDialog>().ShowShopDialog(1);
		Opened<SkillDialog>().ShowShopDialog(4);
		ShopDialog[] shops = Object.FindObjectsOfType<ShopDialog>();
		Assert.Equal(2, tabSeen);
		Assert.Equal("Shop", shops[0].GetComponentInChildren<TopGoodsBar>().m_titleLabel.text);
		Assert.Equal(new[] { 1, 4 }, Array.ConvertAll(shops, shop => shop.TabIndex));
	}

	[Fact]
	public void RoomDialogGetsTheMapTicketsAndShopLink()
	{
		Prefabs.Bundle<CreateRoomDialog>(UIBundleType.CreateRoomDialog);
		// Map 1001 with 2 of 5 tickets shows as 2/5; ShowShop(0) opens a Normal shop.
		m_ui.CreateRoomDialog(true, new MapID(1001), null, null, null, 2, 5);
		CreateRoomDialog dialog = Opened<CreateRoomDialog>();
		Assert.Equal(new MapID(1001), dialog.MapID);
		Assert.Equal("2/5", dialog.m_ticketLabel.text);
		dialog.ShowShop(0);
		Assert.Equal(ShopType.Normal, Opened<ShopDialog>().ShopType);
	}

	[Fact]
	public void GameModeDialogUsesTheCallersShopLinkOrTheShopDialog()
	{
		Prefabs.Bundle<ChallengeDialog>(UIBundleType.ChallengeDialog);
		int asked = -1;
		// With a callback, ShowShopDialog passes the tab on and opens no ShopDialog; with null, it
		// opens a ShopDialog at that tab.
		m_ui.CreateGameModeDialog(i => asked = i);
		Opened<ChallengeDialog>().ShowShopDialog(5);
		Assert.Equal(5, asked);
		Assert.Null(Object.FindObjectOfType<ShopDialog>());

		m_ui.CreateGameModeDialog(null);
		Shown<ChallengeDialog>().ShowShopDialog(6);
		Assert.Equal(6, Opened<ShopDialog>().TabIndex);
	}

	[Fact]
	public void InviteDialogsShowPartyOrGuildAndTheNames()
	{
		Prefabs.Bundle<InviteMemberDialog>(UIBundleType.InviteMemberDialog);
		Prefabs.Bundle<InviteMemberDialog>(UIBundleType.InviteGuildMemberDialog);
		// False opens the party invite titled Invite; the guild invite lists the names one per
		// line.
		m_ui.CreateInviteMemberDialog(false);
		Assert.Equal("Invite", Opened<InviteMemberDialog>().m_titleLabel.text);
		Object.Destroy(Opened<InviteMemberDialog>().gameObject);

		m_ui.CreateInviteGuildMemberDialog(new[] { "Ann", "Bo" });
		InviteMemberDialog dialog = Opened<InviteMemberDialog>();
		Assert.Equal("Invite Guild Members", dialog.m_titleLabel.text);
		Assert.Equal("Ann\nBo", dialog.m_namesLabel.text);
	}

	[Fact]
	public void BlockScreenBlocksForItsTime()
	{
		// At 0.1 s frames: after 20 frames (2 s) the dimmer is still active with alpha 0, and
		// after 31 frames (3.1 s) it has gone.
		m_ui.BlockScreen(false, 3f);
		Frames(20);
		Assert.True(m_ui.GetDimmer.activeSelf);
		Assert.Equal(0f, m_ui.m_dimmer.alpha);
		Frames(11);
		Assert.False(m_ui.GetDimmer.activeSelf);
	}

	[Fact]
	public void LoadingWaitingDialogStaysHiddenHalfASecondThenFadesInAndGoesWhenDismissed()
	{
		// Counting Opened's frame, 4 frames (0.4 s) leave alpha at 0 and 9 frames (0.9 s) give 1.
		// Destroy sets the title at once, and the dialog is gone five frames later.
		m_ui.CreateLoadingWaitingDialog("Loading");
		LoadingWaitingDialog dialog = Opened<LoadingWaitingDialog>();
		UIPanel panel = dialog.GetComponent<UIPanel>();
		Frames(3);
		Assert.Equal(0f, panel.alpha);
		Frames(5);
		Assert.Equal(1f, panel.alpha);
		m_ui.LoadingWaitingDialogDestroy("Done");
		Assert.Equal("Done", dialog._titleLabel.text);
		Frames(5);
		Assert.True(dialog == null);
	}
}
