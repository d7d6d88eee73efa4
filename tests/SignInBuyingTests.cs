/*
 * Drives the analytics singleton's start-up, sign-in, event log and store purchase, then the cash
 * and shop purchase flows, and checks what reaches the TelraNix SDK, PlayerPrefs, the server
 * object, the inventory and the dialogs. Each test starts from cleared PlayerPrefs. Purchase tests
 * call Game first, so the engine talks to m_server, whose shop carries the shop data items and
 * whose wallet holds the same gems as the client inventory. Late answers are reached by running
 * frames (Frames, Until), and dialogs move on by clicking their buttons, so the assertions depend
 * on those frame counts.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Script;
using Assets.Script.Engine;
using Assets.Script.Serialize;
using Assets.Script.SocialPlatform;
using Caltevia.OpenID.Unity;
using GameDefine;
using ServerLibrary;
using ServerLibrary.Packets;
using ServerLibrary.Packets.LoginServer;
using UnityEngine;
using Xunit;

/// <summary>
/// Start-up, sign-in, the event log and the store through AnalyticsSingleton and the TelraNix
/// stand-in; cash and shop purchases through CashBuyer and ShopBuyProcess against the game server
/// stand-in, whose shop holds the shop data's items.
/// </summary>
public class SignInBuyingTests : GameTest
{
	/// <summary>
	/// Game server that every engine built by Game talks to; tests read its shop, wallet and
	/// mileage, and switch its Responding flag to stop replies.
	/// </summary>
	private readonly GameServer m_server = new GameServer();
	/// <summary>
	/// Set only by Game, so Item and any engine check need Game to have run first.
	/// </summary>
	private Engine m_engine;

	public SignInBuyingTests()
	{
		// Start-up reads and writes the user ID, version keys and the install flag in PlayerPrefs,
		// so clearing them keeps one test's values out of the next.
		PlayerPrefs.DeleteAll();
	}

	public override void Dispose()
	{
		// GuestLoginMode is static, so the guest test's setting is turned off here before base
		// disposal asserts that no game message threw.
		Engine.GuestLoginMode = false;
		base.Dispose();
	}

	private static AnalyticsSingleton Analytics()
	{
		AnalyticsSingleton.TryCreate();
		return AnalyticsSingleton.Instance;
	}

	private void Game(long gem)
	{
		m_engine = World.Create();
		m_engine.Network = m_server;
		// Without these items the server shop could not match the table IDs used by Trade and
		// CashBuyProcess.
		m_server.Shop.Items.AddRange(ShopDataManager.ShopItems.Select(item => item.Info));
		// The wallet and the client inventory start equal; the shop tests later change only the
		// client side.
		m_server.Wallet.Gem = new Gem(gem);
		m_engine.InventoryManager.CurrentGem = new Gem(gem);
	}

	private ShopItemInfo Item(int shopTableID)
	{
		return m_engine.ShopDataManager.GetShopItem(shopTableID).Info;
	}

	/// <summary>
	/// The saved user ID "42" comes back as 42 and reaches the SDK. The saved version keys are
	/// overwritten with the running app, engine and OS versions, and the execute version ends at
	/// 17071200 whatever was saved. Both push options turned off beforehand are on again after
	/// start-up.
	/// </summary>
	[Fact]
	public void StartUpLoadsSavedDataInitsThePluginAndStoresVersions()
	{
		PlayerPrefs.SetString("UserID", "42");
		PlayerPrefs.SetString("AnalyticsInfoVersion", "0.9.0");
		PlayerPrefs.SetInt("AnalyticsInfoExecuteVersion", 16000000);
		LocalPushManager.Instance.SetLocalPushOption(LocalPushType.TreasureBoxes | LocalPushType.GuildBattleTicket, false);

		AnalyticsSingleton.TryCreate();

		Assert.NotNull(GameObject.Find("AnalyticsSingleton"));
		Assert.Equal(42, LocalDataContainer.UserID);
		Assert.Equal("42", TelraNixSdk.UserId);
		Assert.Equal("zh_tw", TelraNixSdk.Language);
		Assert.Equal(Application.version, PlayerPrefs.GetString("AnalyticsInfoVersion"));
		Assert.Equal(Application.unityVersion, PlayerPrefs.GetString("AnalyticsInfoUnityVersion"));
		Assert.Equal(SystemInfo.operatingSystem, PlayerPrefs.GetString("AnalyticsInfoOsVersion"));
		Assert.Equal(17071200, PlayerPrefs.GetInt("AnalyticsInfoExecuteVersion"));
		Assert.True(LocalPushManager.Instance.IsEnableLocalPushOption(LocalPushType.TreasureBoxes));
		Assert.True(LocalPushManager.Instance.IsEnableLocalPushOption(LocalPushType.GuildBattleTicket));
	}

	/// <summary>
	/// With only TreasureBox02 and TreasureBox03 turned off, start-up leaves TreasureBox02 off and
	/// TreasureBox01 on, unlike the re-enabling in the previous test.
	/// </summary>
	[Fact]
	public void TreasureBoxRemindersComeBackOnlyWhenAllThreeWereOff()
	{
		LocalPushManager.Instance.SetLocalPushOption(LocalPushType.TreasureBox02 | LocalPushType.TreasureBox03, false);

		AnalyticsSingleton.TryCreate();

		Assert.False(LocalPushManager.Instance.IsEnableLocalPushOption(LocalPushType.TreasureBox02));
		Assert.True(LocalPushManager.Instance.IsEnableLocalPushOption(LocalPushType.TreasureBox01));
	}

	/// <summary>
	/// The first LogIn answers nothing at once; its callback fires after one frame. A LogIn while
	/// already signed in answers at once. LogOut leaves an empty token, InstantLogOut also ends the
	/// session, and a null callback is accepted.
	/// </summary>
	[Fact]
	public void TelraNixSignInAnswersOnALaterFrameAndLogOutClearsIt()
	{
		AnalyticsSingleton analytics = Analytics();
		bool? answer = null;
		analytics.LogIn(LoginType.TAIWAN_TELRANIX, ok => answer = ok, false);
		Assert.Null(answer);

		Frames(1);
		Assert.True(answer);
		Assert.True(analytics.IsLogedIn(LoginType.TAIWAN_TELRANIX));
		Assert.Equal(TelraNixSdk.AccountId, analytics.telraNixId);
		Assert.Equal(TelraNixSdk.AccessToken, analytics.GetAccessToken(LoginType.TAIWAN_TELRANIX));

		answer = null;
		analytics.LogIn(LoginType.TAIWAN_TELRANIX, ok => answer = ok, false);
		Assert.True(answer);

		analytics.LogOut(LoginType.TAIWAN_TELRANIX);
		Assert.False(analytics.IsLogedIn(LoginType.TAIWAN_TELRANIX));
		Assert.Equal(string.Empty, analytics.GetAccessToken(LoginType.TAIWAN_TELRANIX));

		analytics.LogIn(LoginType.TAIWAN_TELRANIX, null, false);
		Frames(1);
		analytics.InstantLogOut(LoginType.TAIWAN_TELRANIX);
		Assert.False(analytics.IsLogedIn(LoginType.TAIWAN_TELRANIX));
	}

	[Fact]
	public void EventsReachTheEventLog()
	{
		AnalyticsSingleton analytics = Analytics();
		// The install event also records IsSentInstallEvent = 1 in PlayerPrefs.
		analytics.SendLogEventWithType(LogEventType.install);
		Assert.Equal(1, PlayerPrefs.GetInt("IsSentInstallEvent"));

		analytics.SendEventLogLevelUp(5);
		analytics.SendEventLogTutorialComplete(3);
		analytics.SendEventLogSpentGem(20);
		analytics.SendEventLogUnlockAchievement("First Blood");

		// Only the last four log entries are compared, so earlier entries such as the install
		// event don't affect the result; each entry is written as name:value.
		Assert.Equal(new[] { "level_up:5", "tutorial_complete:3", "spent_gem:20", "unlock_achievement:First Blood" }, TelraNixSdk.EventLog.Skip(TelraNixSdk.EventLog.Count - 4));
		Assert.Equal(TelraNixSdk.AdvertisingId, analytics.GetAdvertisingId());
	}

	/// <summary>
	/// Orders stay unpaid unless PayNextOrder comes first, so the first purchase answers false and
	/// the second answers true, each after one frame.
	/// </summary>
	[Fact]
	public void StorePurchaseIsUnpaidUnlessTheTestPays()
	{
		AnalyticsSingleton analytics = Analytics();
		List<bool> answers = new List<bool>();
		analytics.PurchaseTelraNix("tn.gem300", answers.Add);
		Frames(1);
		TelraNixSdk.PayNextOrder();
		analytics.PurchaseTelraNix("tn.gem300", answers.Add);
		Frames(1);

		Assert.Equal(new[] { false, true }, answers);
	}

	/// <summary>
	/// Unpaid item 102 with 0 gems gives the payment-failure notice within four frames, with no
	/// callback and no gems. Confirming the notice leaves no dialog and no loading dialog.
	/// </summary>
	[Fact]
	public void UnpaidCashPurchaseEndsInTheFailureNoticeWithoutReward()
	{
		Game(0);
		bool received = false;
		CashBuyer.Instance.CashBuyProcess(102, () => received = true);
		Frames(4);

		Assert.Equal(UIStringDatas.GetStringData(UIStringDatas.StringData.PaymentFail), Shown<NormalDialog>().m_infoLabel.text);
		Assert.False(received);
		Assert.Equal(0, m_engine.InventoryManager.CurrentGem.RawValue);

		Click(Shown<NormalDialog>().m_confirmButton);
		Assert.Null(Shown<NormalDialog>());
		Assert.Null(Shown<LoadingWaitingDialog>());
	}

	/// <summary>
	/// Paying for item 102 grants 5000 gold and 300 gems, and 60 mileage points on both the server
	/// and the client. The rewards show one dialog at a time, gold then gem. The last dialog is the
	/// mail-box notice, with the package name in colour markup and the points.
	/// </summary>
	[Fact]
	public void PaidCashPurchaseGrantsAndShowsTheResultsOneAfterAnother()
	{
		Game(0);
		bool received = false;
		TelraNixSdk.PayNextOrder();
		CashBuyer.Instance.CashBuyProcess(102, () => received = true);
		Frames(4);

		Assert.True(received);
		Assert.NotNull(m_engine.PurchaseAttendInfos);
		Assert.Equal(5000, m_engine.InventoryManager.CurrentGold.RawValue);
		Assert.Equal(300, m_engine.InventoryManager.CurrentGem.RawValue);
		Assert.Equal(60, m_server.Mileage.Point);
		Assert.Equal(60, ShopDataManager.GetMileagePoint());
		foreach (string reward in new[] { "Gold x5,000", "Gem x300" })
		{
			// Single checks that the next reward dialog opens only after the current one is
			// closed.
			Assert.Single(m_engine.UIContainer.GetComponentsInChildren<ItemRewardCompleteDialog>());
			Assert.Equal("Purchase Complete", Shown<ItemRewardCompleteDialog>().m_titleLabel.text);
			Assert.Equal("Starter Package " + reward, Shown<ItemRewardCompleteDialog>().m_itemLabel.text);
			Click(Shown<ItemRewardCompleteDialog>().m_closeButton);
		}

		Assert.Equal("[FFD62C]Starter Package[-] has been sent to your mail box. You earned 60 mileage points.", Shown<NormalDialog>().m_infoLabel.text);
		Click(Shown<NormalDialog>().m_confirmButton);
		Assert.Null(Shown<DialogComponent>());
	}

	/// <summary>
	/// Until waits for the SDK to record the new order before replies stop, so the lost reply is
	/// the one that ends the purchase. 110 frames of 0.1 s pass before the no-response notice.
	/// Turning replies back on and confirming sends the end again; two frames later the 300 gems
	/// and the reward dialog arrive.
	/// </summary>
	[Fact]
	public void PaidCashPurchaseWhoseEndGetsNoReplySendsTheEndAgainOnOK()
	{
		Game(0);
		int orders = TelraNixSdk.Orders.Count;
		TelraNixSdk.PayNextOrder();
		CashBuyer.Instance.CashBuyProcess(102);
		Until(() => TelraNixSdk.Orders.Count > orders);
		m_server.Responding = false;
		Frames(110);
		Assert.Equal(UIStringDatas.GetStringData(UIStringDatas.StringData.ServerNotResponse), Shown<NormalDialog>().m_infoLabel.text);

		m_server.Responding = true;
		Click(Shown<NormalDialog>().m_confirmButton);
		Frames(2);
		Assert.Equal(300, m_engine.InventoryManager.CurrentGem.RawValue);
		Assert.NotNull(Shown<ItemRewardCompleteDialog>());
	}

	/// <summary>
	/// A new Retryer returns true from Try for the first two calls and false for the third, yet
	/// runs its action on all three.
	/// </summary>
	[Fact]
	public void RetryerRunsItsActionUpToItsCount()
	{
		int runs = 0;
		CashBuyer.Retryer retryer = new CashBuyer.Retryer(() => runs++);
		Assert.True(retryer.Try());
		Assert.True(retryer.Try());
		Assert.False(retryer.Try());
		Assert.Equal(3, runs);
	}

	/// <summary>
	/// With 100 gems, item 1 asks for confirmation showing its text, a price of 50 and a gem icon.
	/// Confirming sends the purchase, gives the callback the confirm packet with 10,000 gold and
	/// resets the selection to -1. Item 3 shows the free-buy label and keeps 3 selected until
	/// cancel, which resets the selection without calling back.
	/// </summary>
	[Fact]
	public void ShopPurchaseConfirmedSendsAndHandsTheReplyCancelUnlocks()
	{
		Game(100);
		ShopBuyProcess buy = new ShopBuyProcess();
		IPacket reply = null;
		buy.Trade(m_engine, ShopType.Normal, Item(1), packet => reply = packet);
		Assert.Equal("Buy 10,000 gold? With the event you get 10,000 gold.", Shown<NormalDialog>().m_infoLabel.text);
		Assert.Equal("50", Shown<NormalDialog>().m_priceLabel.text);
		Assert.Equal("Gem", Shown<NormalDialog>().m_priceIcon.spriteName);

		Click(Shown<NormalDialog>().m_confirmButton);
		Assert.Equal(10000, ((ShopPurchaseConfirmPacket)reply).ResultProduct.RewardGold.RawValue);
		Assert.Equal(-1, buy.SelectedShopTableID);

		reply = null;
		buy.Trade(m_engine, ShopType.Normal, Item(3), packet => reply = packet);
		Assert.Equal(UIStringDatas.GetStringData(UIStringDatas.StringData.BuyFree), Shown<NormalDialog>().m_confirmButtonLabel.text);
		Assert.Equal(3, buy.SelectedShopTableID);
		Click(Shown<NormalDialog>().m_cancelButton);
		Assert.Equal(-1, buy.SelectedShopTableID);
		Assert.Null(reply);
	}

	/// <summary>
	/// With 10 gems, a 50-gem item is refused at once with the not-enough-gem notice and nothing
	/// selected. With 100 gems on the client and the server wallet left at 10, confirming gives the
	/// general failure and no callback. A bag count of 2 refuses item 2 and clears the locked
	/// selection; a count of 3 accepts it.
	/// </summary>
	[Fact]
	public void ShopPurchaseRefusedWhenThePurseOrTheBagIsShort()
	{
		Game(10);
		ShopBuyProcess buy = new ShopBuyProcess();
		buy.Trade(m_engine, ShopType.Normal, Item(1));
		Assert.Equal(UIStringDatas.GetStringData(UIStringDatas.StringData.NotEnoughGem), Shown<NormalDialog>().m_infoLabel.text);
		Assert.Equal(-1, buy.SelectedShopTableID);
		Click(Shown<NormalDialog>().m_confirmButton);

		m_engine.InventoryManager.CurrentGem = new Gem(100);
		IPacket reply = null;
		buy.Trade(m_engine, ShopType.Normal, Item(1), packet => reply = packet);
		Click(Shown<NormalDialog>().m_confirmButton);
		Assert.Equal(UIStringDatas.GetStringData(UIStringDatas.StringData.Failed), Shown<NormalDialog>().m_infoLabel.text);
		Assert.Null(reply);
		Assert.Equal(-1, buy.SelectedShopTableID);

		m_engine.InventoryManager.TotalInventoryCount = 2;
		buy.LockShopTableID(2);
		Assert.False(buy.IsRemainInven(Item(2)));
		Assert.Equal(-1, buy.SelectedShopTableID);
		m_engine.InventoryManager.TotalInventoryCount = 3;
		Assert.True(buy.IsRemainInven(Item(2)));
	}

	[Fact]
	public void GuestBuyingACashItemGetsTheGuestNoticeFirst()
	{
		Game(0);
		Engine.GuestLoginMode = true;
		ShopBuyProcess buy = new ShopBuyProcess();
		buy.Trade(m_engine, ShopType.Normal, Item(101));
		Assert.Equal(UIStringDatas.GetStringData(UIStringDatas.StringData.GuestCashBuyNoticeStr), Shown<NormalDialog>().m_infoLabel.text);
		Assert.Null(m_server.Shop.IAPItem);

		// UICamera.Click is called directly, not Click, so no frames run before the selection
		// check; it is already -1. Four frames later the unpaid order ends in the payment-failure
		// notice.
		UICamera.Click(Shown<NormalDialog>().m_confirmButton.gameObject);
		Assert.Equal(-1, buy.SelectedShopTableID);
		Frames(4);
		Assert.Equal(UIStringDatas.GetStringData(UIStringDatas.StringData.PaymentFail), Shown<NormalDialog>().m_infoLabel.text);
	}

	[Fact]
	public void PurchaseAttendInfosGoToTheEngineAndTheVillageButton()
	{
		Game(0);
		VillageHUDScene hud = Prefabs.Scene<VillageHUDScene>();
		// The button starts inactive so the update can be seen turning it on; Assert.Same shows
		// the engine keeps the very array passed in.
		hud.m_purchaseAttendButton.gameObject.SetActive(false);
		m_engine.UIContainer.HudScene = hud;
		AuthorizeConfirmPacket.AttendInfo[] infos = { new AuthorizeConfirmPacket.AttendInfo() };

		AttendEventHelper.UpdatePurchaseInfo(infos);

		Assert.Same(infos, m_engine.PurchaseAttendInfos);
		Assert.True(hud.m_purchaseAttendButton.gameObject.activeSelf);
	}
}
