/*
 * Tests for the battle result screen and the camp HUD, run in a World engine whose Network is the
 * GameServer test double. Result builds the camp scene first, so the UI container has its chat
 * tabs, menu bar and dialog bundles, then assembles a PVPResultScene with a general and a proof
 * result area and four rank lists. Each SetData overload is fed one battle mode's numbers, and the
 * tests read back the general info label, the rank labels, the active chat tabs and the notices
 * left as NormalDialogs. Camp tests build and activate the HUD the same way and click its buttons,
 * badges and menus.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Script;
using Assets.Script.Engine;
using Assets.Script.StateMachine;
using ServerLibrary.Packets;
using UnityEngine;
using Xunit;

/// <summary>
/// The camp screen (CampScene) and the battle result screen, in the World with the game server.
/// </summary>
public class CampBattleResultTests : GameTest
{
	/// <summary>
	/// xUnit creates a new class instance for each test, so every test gets its own server and
	/// engine.
	/// </summary>
	private readonly GameServer m_server = new GameServer();
	private readonly Engine m_engine;

	public CampBattleResultTests()
	{
		m_engine = World.Create();
		m_engine.Network = m_server;
	}

	/// <summary>
	/// Field names containing "Rank_" get a PvpSceneRank and the other two get a BattleResultArea;
	/// each rank gets one title label and two invite buttons, which the invite test uses as entries
	/// 0 and 1.
	/// </summary>
	private PVPResultScene Result()
	{
		CampScene.Build(m_engine.UIContainer);
		PVPResultScene scene = Prefabs.Build<PVPResultScene>();
		foreach (string field in new[] { "m_battleResultGeneral", "m_proofBattleResult", "m_Rank_General", "m_Rank_EliteRaid", "m_Rank_Exploration", "m_Rank_FreeForAll" })
		{
			Component part = field.Contains("Rank_") ? Prefabs.Build<PvpSceneRank>() : Prefabs.Build<BattleResultArea>();
			part.transform.parent = scene.transform;
			Set(scene, field, part);
			PvpSceneRank rank = part as PvpSceneRank;
			if (rank == null)
				continue;
			rank.m_titleLabels = new[] { Prefabs.Child<UILabel>("title", part.gameObject) };
			rank.m_inviteButtons = new[] { Prefabs.Child<UIButton>("invite0", part.gameObject), Prefabs.Child<UIButton>("invite1", part.gameObject) };
		}
		scene.gameObject.SetActive(true);
		Frames(1);
		return scene;
	}

	private static string Info(PVPResultScene scene) { return Get<BattleResultArea>(scene, "m_battleResultGeneral").m_infoLabel.text; }

	/// <summary>
	/// Notices are the info texts of every NormalDialog under the UI container, in hierarchy order.
	/// </summary>
	private string[] Notices()
	{
		return m_engine.UIContainer.GetComponentsInChildren<NormalDialog>().Select(d => d.m_infoLabel.text).ToArray();
	}

	/// <summary>
	/// The labels of the chat tabs that are active, in tab order.
	/// </summary>
	private string[] ChatTabs()
	{
		return m_engine.UIContainer.m_chatTabs.Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<UILabel>().text).ToArray();
	}

	private static GachaResult Gold(int value) { return new GachaResult { RewardType = RewardType.Gold, Value = value }; }

	[Fact]
	public void EachResultFormShowsTitleAreaRanksChatAndNewBox()
	{
		PVPResultScene scene = Result();
		m_engine.TreasureChestManager.NewBoxCount = 1;
		// This overload shows the win images, title_01, the league info, the village chat tabs,
		// and after a new box count of 1, a box notice.
		scene.SetData(true, "", 3, 10, 7, 25L, 4, "01:30", 50, 2, new CreatureInfo { UserName = "Rival" });
		Assert.True(scene.m_winImageContainer.activeSelf && !scene.m_loseImageContainer.activeSelf);
		Assert.Equal("title_01", scene.m_winStringImg.spriteName);
		Assert.Equal("League rank Silver League 3\nRanking 10 > 7\nLeague score +25\nTime 01:30\nHonor 50\nWinning streak 4\nOpponent Rival", Info(scene));
		Assert.Equal(new[] { "All", "Village", "Whisper", "Guild" }, ChatTabs());
		// The notice is not there after 9 frames and is there after the 10th.
		Frames(9);
		Assert.Empty(Notices());
		Frames(1);
		Assert.Equal(new[] { "You got a new treasure box." }, Notices());

		// The lose overload sets the lose title to title_04.
		scene.SetData(false, "02:00", 300, Gold(300));
		Assert.Equal("title_04", scene.m_loseStringImg.spriteName);
		// The tower overload writes floor 5 and 12 as "floor 5 - 12".
		scene.SetData(true, 5, 12, 30, Gold(9), "05:00");
		Assert.Equal("Tower level - floor 5 - 12\nTime 05:00\nHonor 30", Info(scene));

		MultiBattleRewardData[] raiders = { new MultiBattleRewardData { UserName = "Ann", Score = 90, GachaResult = Gold(5) }, new MultiBattleRewardData { UserName = "Me", Score = 70, IsMyself = true, GachaResult = Gold(8) } };
		// The raid overload takes "My reward" from the raider marked IsMyself (Gold 8), lists
		// raiders in the given order, and switches the second chat tab to "Battle".
		scene.SetData(true, "", "03:00", new Level(12), new Exp(), new Gold(40), new[] { Gold(1) }, raiders, new InventoryItem[0]);
		Assert.EndsWith("My reward Reward_Gold x8", Info(scene));
		Assert.Equal("1. Ann 90\n2. Me 70", scene.m_Rank_General.m_rankLabel.text);
		Assert.Equal("All Battle Whisper Guild", string.Join(" ", ChatTabs()));
		// A lost raid hides the elite-raid ranks and leaves "My reward " empty.
		scene.SetData(false, "", "03:00", new Level(12), new Exp(), new Gold(40), new GachaResult[0], 7, 1, 2, raiders, null, null, null);
		Assert.False(scene.m_Rank_EliteRaid.gameObject.activeSelf);
		Assert.EndsWith("My reward ", Info(scene));

		// A lost free-for-all sets title_03 on the win image.
		scene.SetData(MultiBattleResult.Lose, 5, 3, 2.5f, new[] { new FreeForAllScore { UserName = "Bob", KillCount = 5 } }, 10, 2, 12, 8, 1);
		Assert.Equal("title_03", scene.m_winStringImg.spriteName);
		Assert.Equal("1. Bob 5", scene.m_Rank_FreeForAll.m_rankLabel.text);

		Frames(12);
		m_engine.PlayerInfo.NetID = new NetID(7);
		ExplorationBattleRewardData[] explorers = { new ExplorationBattleRewardData { NetID = new NetID(7), UserName = "Me", CurrentContribution = 60 } };
		m_engine.TreasureChestManager.NewBoxCount = 1;
		// A loss (win 0) hides the exploration ranks and leaves one notice; a win shows them, and
		// the count rises to two.
		for (int win = 0; win < 2; win++)
		{
			scene.SetData(win == 1, "04:00", 100L, 3, new Level(12), new Exp(9), new Gold(1), new Gem(2), 4, explorers, new GachaResult[0], 1);
			Assert.Equal(win == 1, scene.m_Rank_Exploration.gameObject.activeSelf);
			Frames(12);
			Assert.Equal(1 + win, Notices().Length);
		}
		Assert.Equal("1. Me 60", scene.m_Rank_Exploration.m_rankLabel.text);
		Assert.EndsWith("Contribution 60", Info(scene));
	}

	[Fact]
	public void ProofTowerAutoPlayGoesOnWhileTicketsLastElseStops()
	{
		Prefabs.Bundle<CreateRoomDialog>(UIBundleType.CreateRoomDialog);
		PVPResultScene scene = Result();
		// Map 5002 in proof-tower auto mode with one PVE ticket, and mission 1 at its goal so the
		// result screen can complete it.
		m_engine.MapID = new MapID(5002);
		m_engine.CombatType = CombatType.ProofTower;
		m_engine.AutoGameMode = AutoGameMode.ProofTower;
		m_engine.TicketManager.Set(TicketType.PVE, new TicketInfo { TicketCount = 1 });
		m_server.Missions.Progress[1] = 3;
		m_server.Missions.Goals[1] = 3;
		Frames(1, 0.5f);
		scene.SetData(true, "01:00", new GachaResult[0]);
		// After a win, the room dialog for the same map is not open after five half-second frames
		// but is after three more.
		Frames(5, 0.5f);
		Assert.Null(Object.FindObjectOfType<CreateRoomDialog>());
		Frames(3, 0.5f);
		Assert.Equal(new MapID(5002), Object.FindObjectOfType<CreateRoomDialog>().MapID);
		Assert.True(m_engine.MissionManager.Missions[1].IsComplete);

		// Without tickets a win turns auto mode off; a loss turns it off even when it is on again,
		// and each case leaves its own notice in that order.
		m_engine.TicketManager.Set(TicketType.PVE, new TicketInfo { TicketCount = 0 });
		scene.SetData(true, "01:00", new GachaResult[0]);
		Assert.Equal(AutoGameMode.None, m_engine.AutoGameMode);
		m_engine.AutoGameMode = AutoGameMode.ProofTower;
		scene.SetData(false, "01:00", new GachaResult[0]);
		Assert.Equal(AutoGameMode.None, m_engine.AutoGameMode);
		Assert.Equal(new[] { "Auto play has finished: not enough tickets or bag space.", "The battle was lost: auto play has stopped." }, Notices());
	}

	[Fact]
	public void ExitsOpenTheModeMenuAndFloorButtonMovesOneFloor()
	{
		Prefabs.Bundle<DialogComponent>(UIBundleType.FreeForAllDialog);
		PVPResultScene scene = Result();
		int exits = 0;
		scene.OnExit = () => exits++;
		m_engine.CombatType = CombatType.FreeForAll;
		// Of the three exit calls, a free-for-all exit, a tutorial exit and OnButtonClick, two
		// reach OnExit; the free-for-all exit shows its mode dialog.
		scene.OnExitToLobbyButtonClick();
		Frames(3);
		Assert.StartsWith("freeforalldialog", Shown<DialogComponent>().name);
		m_engine.CombatType = CombatType.Tutorial;
		scene.OnExitToLobbyButtonClick();
		Frames(3);
		scene.OnButtonClick();
		Assert.Equal(2, exits);
		scene.OnBlackMarketButton();
		Assert.Equal(ShopType.BlackMarket, Shown<ShopDialog>().ShopType);

		// Rows hold start map, win flag, expected map: 5001 won goes to 5002, 5004 won stays at
		// 5004, 5002 lost goes back to 5001, and 5001 lost stays at 5001.
		int[,] floors = { { 5001, 1, 5002 }, { 5004, 1, 5004 }, { 5002, 0, 5001 }, { 5001, 0, 5001 } };
		for (int i = 0; i < 4; i++)
		{
			m_engine.MapID = new MapID(floors[i, 0]);
			scene.SetData(floors[i, 1] == 1, "01:00", new GachaResult[0]);
			scene.OnProofTowerNextMapSelect();
			Assert.Equal(floors[i, 2], m_engine.MapID.RawValue);
		}
	}

	[Fact]
	public void RankListInviteMovesThePlayerToTheInvitedList()
	{
		PVPResultScene scene = Result();
		FriendInfo kim = new FriendInfo { UserID = new UserID(42), UserName = "Kim" };
		m_server.Friends.Players.Add(kim);
		// The random list holds only Kim's user ID; the server has the full record, and the
		// invited list later shows the name "Kim".
		m_engine.FriendsManager.Add(FriendListType.RandomList, new WarppedFriendInfo(new FriendInfo { UserID = kim.UserID }));
		DefenceBattleRewardData[] defenders = { new DefenceBattleRewardData { UserID = kim.UserID, UserName = "Kim", Score = 80 }, new DefenceBattleRewardData { UserName = "Me", Score = 60 } };
		scene.SetData(true, "02:00", 500L, 4, 0, 90, defenders, new StackInventoryItem { Count = 2 });
		Assert.Equal("Time 02:00\nGold 500\nStrategy points 4\nHP 90\nRune 2", Info(scene));
		Assert.Equal("1. Kim 80\n2. Me 60", scene.m_Rank_General.m_rankLabel.text);

		// Inviting entry 1 (the player) adds no notice; inviting Kim moves her from the random
		// list to the invited list with one notice.
		UICamera.Click(scene.m_Rank_General.m_inviteButtons[1].gameObject);
		UICamera.Click(scene.m_Rank_General.m_inviteButtons[0].gameObject);
		Frames(3);
		Assert.Empty(m_engine.FriendsManager.Lists[FriendListType.RandomList]);
		Assert.Equal("Kim", m_engine.FriendsManager.Lists[FriendListType.InvitedFriendList].Single().Info.UserName);
		Assert.Equal(new[] { "Your friend request has been sent." }, Notices());
		// A second invite leaves the invited list at one entry and adds a refusal notice.
		UICamera.Click(scene.m_Rank_General.m_inviteButtons[0].gameObject);
		Frames(3);
		Assert.Single(m_engine.FriendsManager.Lists[FriendListType.InvitedFriendList]);
		Assert.Equal("This player cannot be invited.", Notices().Last());
	}

	private CampFireHUDScene Camp()
	{
		CampFireHUDScene camp = CampScene.Build(m_engine.UIContainer);
		camp.gameObject.SetActive(true);
		Frames(1);
		return camp;
	}

	[Fact]
	public void CampBadgesChatBarsChannelAndAuction()
	{
		// A mail with time left lights the mail badge, and shop event 1 matches the event badge's
		// m_shopTableID of 1 set by CampScene.
		m_engine.MailBoxManager.Refresh(new[] { new MailBoxInfo { MailNO = 1, RemainSec = 100 } });
		m_engine.EventInfoManager.ShopEventInfos[1] = new EventInfoManager.Element();
		int friendTab = -1;
		CampFireHUDScene camp = Camp();
		camp.OnCreateFriendListDialog = tab => friendTab = tab;
		Assert.True(camp.m_mailBadge.activeSelf && camp.m_villageEventBadge[0].gameObject.activeSelf && !camp.m_inventoryNewBadge.activeSelf);
		m_engine.InventoryManager.AddOrAppendItem(new InventoryItem(), true, true);
		Frames(1);
		Assert.True(camp.m_inventoryNewBadge.activeSelf);
		Assert.Equal(new[] { "All", "Village", "Whisper", "Guild" }, ChatTabs());

		// Calling SetMyCampUI twice still leaves a single top bar.
		camp.SetMyCampUI(true, null);
		camp.SetMyCampUI(true, null);
		Assert.True(camp.m_myCamp.activeSelf && !camp.m_otherCamp.activeSelf);
		Assert.Single(camp.GetComponentsInChildren<VillageTypeTopGoodsBar>());
		CommonMenuBar menu = camp.GetComponentsInChildren<CommonMenuBar>().Single();
		UICamera.Click(menu.m_menuButton.gameObject);
		Assert.True(menu.m_menu.activeSelf && camp.m_modal.activeSelf);
		// The friend button opens the friend list at tab 0 and closes both the menu and its modal.
		UICamera.Click(menu.m_friendButton.gameObject);
		Assert.Equal(0, friendTab);
		Assert.False(menu.m_menu.activeSelf || camp.m_modal.activeSelf);

		camp.SetVillageState(3);
		Assert.Equal("3 channel entered.", camp.m_noticeLabels[0].text);
		Assert.Equal("Channel 3", menu.m_villageLabel.text);
		// A completed mission shows on the menu badge only after InvalidateCommonMenuButtons.
		m_engine.MissionManager.AppendOrRefreshSyncData(new[] { new MissionStatus { MissionID = 4, IsComplete = true } });
		camp.InvalidateCommonMenuButtons();
		Assert.True(menu.m_missionBadge.activeSelf);

		UICamera.Click(menu.m_auctionButton.gameObject);
		Frames(3);
		Assert.Equal(m_server.Auction.Keys.Single(), Object.FindObjectOfType<AuctionDialog>().AuthKey);
		// With the auction closed, the click opens no second dialog and leaves a notice.
		m_server.Auction.Closed = true;
		UICamera.Click(menu.m_auctionButton.gameObject);
		Frames(3);
		Assert.Single(Object.FindObjectsOfType<AuctionDialog>());
		Assert.Equal(new[] { "The auction house is closed." }, Notices());

		// Another player's camp takes its title from the creature at key 1; the null entry at key
		// 0 must be tolerated.
		camp.SetMyCampUI(false, new Dictionary<int, CreatureInfo> { { 0, null }, { 1, new CreatureInfo { UserName = "Lee" } } });
		Assert.Equal("Lee's Camp", camp.m_knightageTitleLabel.text);
		Assert.Equal("town_camp", camp.m_gotoVillageButton2.GetComponentInChildren<UISprite>().spriteName);
	}

	[Fact]
	public void TopBarFollowsThePurseAndOpensTheMailBox()
	{
		CampFireHUDScene camp = Camp();
		camp.SetMyCampUI(true, null);
		VillageTypeTopGoodsBar bar = camp.GetComponentInChildren<VillageTypeTopGoodsBar>();
		m_engine.InventoryManager.CurrentGold = new Gold(5000);
		m_engine.InventoryManager.CurrentGem = new Gem(120);
		Frames(1);
		// Gold is shown with a thousands separator, and a gem change shows after one frame.
		Assert.Equal("5,000 120", bar.m_goldLabel.text + " " + bar.m_gemLabel.text);
		m_engine.InventoryManager.CurrentGem = new Gem(150);
		Frames(1);
		Assert.Equal("150", bar.m_gemLabel.text);

		Click(bar.m_mailBoxButton);
		Assert.NotNull(Shown<MailBoxDialog>());
	}

	[Fact]
	public void CampButtonsHudAndInviteState()
	{
		CampFireHUDScene camp = Camp();
		camp.SetMyCampUI(true, null);
		int exits = 0, characters = 0, invites = 0;
		System.Action storageClosed = null;
		camp.OnExitButtonClick = () => exits++;
		camp.OnMoveToSelectCharacterSceneDelegate = () => characters++;
		camp.OnInviteFriend = () => invites++;
		// The storage handler receives a close callback, which the test calls itself later.
		camp.OnStorageButtonClick = onClose => storageClosed = onClose;
		foreach (UIButton button in new[] { camp.m_gotoVillageButton, camp.m_gotoVillageButton2, camp.m_characterButton, camp.m_questionButton, camp.m_shopButton, camp.m_mailButton })
			UICamera.Click(button.gameObject);
		Frames(2);
		// The two village buttons and the character button together make three exit or
		// character-select calls.
		Assert.Equal(3, exits + characters);
		Assert.NotNull(Shown<HelpDialog>());
		Assert.NotNull(Shown<MailBoxDialog>());
		Assert.NotNull(Shown<ShopDialog>());

		GameObject menuBar = camp.GetComponentInChildren<CommonMenuBar>(true).gameObject;
		// Storage hides the menu bar and the top bar and fades the creature marks to alpha 0.
		UICamera.Click(camp.m_storageButton.gameObject);
		Frames(5);
		Assert.False(menuBar.activeSelf || camp.GetComponentInChildren<VillageTypeTopGoodsBar>(true).gameObject.activeSelf);
		Assert.Equal(0f, m_engine.UIContainer.m_creatureMarkContainer.GetComponent<TweenAlpha>().value);
		storageClosed();
		Assert.True(menuBar.activeSelf);
		// The inventory count reads items over TotalInventoryCount as "1/30"; opening it clears
		// the new badge and hides the menu bar until DisposeDialog.
		m_engine.InventoryManager.TotalInventoryCount = 30;
		m_engine.InventoryManager.AddOrAppendItem(new InventoryItem(), true, true);
		UICamera.Click(camp.m_inventoryButton.gameObject);
		Frames(2);
		InventoryDialog inventory = Shown<InventoryDialog>();
		Assert.Equal("1/30", inventory.m_countLabel.text);
		Assert.False(camp.m_inventoryNewBadge.activeSelf);
		Assert.False(menuBar.activeSelf);
		inventory.DisposeDialog();
		Assert.True(menuBar.activeSelf);

		UIButton invite = Get<UIButton>(camp, "m_InviteFriendButton");
		// On the invited list the invite button does not take clicks and reads "Invited".
		camp.SetFriendListType(FriendListType.InvitedFriendList);
		Assert.False(UICamera.Click(invite.gameObject));
		Assert.Equal("Invited", Get<UILabel>(camp, "m_InviteFriendText").text);
		camp.SetFriendListType(FriendListType.RandomList);
		// With interaction off, the invite click is ignored; only the click after it is turned
		// back on counts.
		camp.InteractionObjectState(false);
		UICamera.Click(invite.gameObject);
		camp.InteractionObjectState(true);
		UICamera.Click(invite.gameObject);
		Assert.Equal(1, invites);
		// On the friend list the invite button is hidden.
		camp.SetFriendListType(FriendListType.FriendList);
		Assert.False(invite.gameObject.activeSelf);
	}
}
