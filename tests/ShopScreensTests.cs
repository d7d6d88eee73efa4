/*
 * Tests the shop's mileage panel and reward list, the mini shop, the shop dialog and its
 * navigation, and the lobby top bar. Each test gets a fresh engine whose Network is a GameServer
 * object, so purchases and mileage claims go through its wallet, shop items and mileage fields.
 * Client data must match the server's: MileagePanel writes both sides, and Shop registers every
 * client shop item at the server. A test that adds to the static ShopItems list removes the item
 * in a finally block.
 */
using System.Linq;
using System.Reflection;
using Assets.Script.Engine;
using ServerLibrary.Packets;
using ServerLibrary.Packets.LoginServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The shop's mileage panel and reward list, the mini shop, the shop navigation and the lobby top
/// bar, against the game server stand-in.
/// </summary>
public class ShopScreensTests : GameTest
{
	private readonly GameServer m_server = new GameServer();
	private readonly Engine m_engine;

	public ShopScreensTests()
	{
		m_engine = World.Create();
		m_engine.Network = m_server;
	}

	/// <summary>
	/// Gives the popup its rows, each with a step label and a name label, set through its private
	/// field as the prefab data would.
	/// </summary>
	private static MileageRewardPopup Popup(int rows, Transform parent)
	{
		MileageRewardPopup popup = Prefabs.Build<MileageRewardPopup>();
		popup.transform.parent = parent;
		Set(popup, "m_rewardInfos", Enumerable.Range(0, rows).Select(i => new MileageRewardPopup.RewardInfo { StepLabel = Prefabs.Child<UILabel>("step", popup.gameObject), NameLabel = Prefabs.Child<UILabel>("name", popup.gameObject) }).ToArray());
		return popup;
	}

	private ShopMileagePanel MileagePanel(int point, int step)
	{
		m_server.Mileage.Point = point;
		m_server.Mileage.RewardStep = step;
		// Server and client mileage are set to the same point and step, so a claim the server
		// accepts matches what the panel shows.
		ShopDataManager.SetMileageInfo(point, step);
		ShopMileagePanel panel = CampScene.MileagePanel(null);
		Set(panel, "m_mileageRewardPopup", Popup(3, panel.transform));
		panel.SetInfo(0);
		return panel;
	}

	private static UIButton Button(ShopMileagePanel panel)
	{
		return Get<UIButton>(panel, "m_mileageRewardButton");
	}

	[Fact]
	public void MileagePanelDrawsTheGaugeClaimsTheNextStepAndShowsRewardListAndHelp()
	{
		ShopMileagePanel panel = MileagePanel(2500, 1);
		ShopMileagePanel.RewardGaugeMark[] marks = Get<ShopMileagePanel.RewardGaugeMark[]>(panel, "m_rewardGaugeMarks");
		// There are three steps at 1,000, 2,000 and 3,000, with marks at x 200, 400 and 600. At
		// step 1 only the second mark's reward icon is shown.
		Assert.Equal(new[] { "1,000", "2,000", "3,000" }, marks.Select(m => m.pointLabel.text));
		Assert.Equal(new[] { 200f, 400f, 600f }, marks.Select(m => m.Mark.transform.localPosition.x));
		Assert.Equal(new[] { false, true, false }, marks.Select(m => m.RewardIcon.activeSelf));
		Assert.Equal("2,500", Get<UILabel>(panel, "m_currentMileageLabel").text);
		// The gauge fills to 2500 / 3000, about 0.8333, measured against the last step.
		Assert.Equal(2500f / 3000f, Get<UISlider>(panel, "m_gaugeSlier").value, 4);
		Assert.True(Button(panel).isEnabled);

		// Claiming moves to step 2 and sends one mail. The button disables because 2,500 is below
		// the next step, 3,000, and the dimmer closes after the reply.
		Click(Button(panel));
		Assert.Equal(2, ShopDataManager.GetMileageStep());
		Assert.False(marks[1].RewardIcon.activeSelf);
		Assert.False(Button(panel).isEnabled);
		Assert.False(m_engine.UIContainer.GetDimmer.activeSelf);
		Assert.Equal(1, m_engine.MailBoxManager.GetTotalMailCount());
		Assert.Equal("has been sent to your mail box.", Shown<NoticeWindow>().m_textLabel.text);

		GameObject list = Get<MileageRewardPopup>(panel, "m_mileageRewardPopup").gameObject;
		// The reward list is shown only while the list button is held, and hidden on release.
		panel.OnMileageRewardListButtonPress();
		Assert.True(list.activeSelf);
		panel.OnMileageRewardListButtonRelease();
		Assert.False(list.activeSelf);

		UICamera.Click(Get<UIButton>(panel, "m_helpButton").gameObject);
		Assert.Equal("Help_Mileage_1", Shown<HelpDialog>().m_pageSprite.spriteName);
	}

	[Fact]
	public void ClaimingTheLastStepStartsOverAndARefusedClaimOnlyClosesTheDimmer()
	{
		// Claiming the last step from 4,200 takes 3,000 off, leaving 1,200, and starts over at
		// step 0. The button stays enabled because 1,200 already reaches step 1.
		ShopMileagePanel panel = MileagePanel(4200, 2);
		Click(Button(panel));
		Assert.Equal(1200, ShopDataManager.GetMileagePoint());
		Assert.Equal(0, ShopDataManager.GetMileageStep());
		Assert.True(Button(panel).isEnabled);
		NoticeWindow mailNotice = Shown<NoticeWindow>();
		// The mail notice closes within thirty frames. Only then does the start-over notice
		// appear.
		Frames(30);
		Assert.True(mailNotice == null);
		Assert.Equal("Mileage has started over. Rewards of step 1 can be claimed now.", Shown<NoticeWindow>().m_textLabel.text);
		Frames(30);

		// The server now has 0 points, so the claim is refused. The client keeps 1,200, the dimmer
		// closes, and no notice or dialog opens.
		m_server.Mileage.Point = 0;
		Click(Button(panel));
		Assert.Equal(1200, ShopDataManager.GetMileagePoint());
		Assert.False(m_engine.UIContainer.GetDimmer.activeSelf);
		Assert.Null(Shown<NoticeWindow>());
		Assert.Null(Shown<NormalDialog>());
	}

	[Fact]
	public void RewardListShowsEachStepAndWidensItsBackground()
	{
		MileageRewardPopup popup = Popup(4, null);
		MileageRewardPopup.RewardInfo[] rows = Get<MileageRewardPopup.RewardInfo[]>(popup, "m_rewardInfos");
		// The popup fills only as many rows as there are steps (three). The fourth row keeps the
		// text the test put in it.
		rows[3].StepLabel.text = "none";
		popup.OpenDialog();
		Assert.Equal("Step 2: 2,000 mileage", rows[1].StepLabel.text);
		Assert.Equal("A choice of one S-grade equipment item", rows[2].NameLabel.text);
		Assert.Equal("none", rows[3].StepLabel.text);
		Assert.Equal(rows[2].NameLabel.width, Get<UISprite>(popup, "m_infoBackground").width);
	}

	private ShopMiniDialog MiniShop(System.Action onClose)
	{
		// Level 5 and the Mileage link type decide which items the mini shop lists.
		m_engine.PlayerInfo.Level = new Level(5);
		ShopMiniDialog shop = Prefabs.Build<ShopMiniDialog>();
		shop._scrollViewPanel.gameObject.AddComponent<UIScrollView>();
		shop._shopRenderer = Prefabs.Asset<ShopRenderer>();
		World.OnClick(shop.m_closeButton, shop, "OnButtonClick", true);
		World.OnClick(shop.m_infoButton, shop, "OnButtonClick", true);
		shop.transform.parent = m_engine.UIContainer.transform;
		shop.gameObject.SetActive(true);
		shop.SetData(LinkShopInfo.ShopLinkType.Mileage, "Mileage Shop", onClose);
		return shop;
	}

	[Fact]
	public void MiniShopListsItsLinkShopOpensTheTermsPageAndClosesWithItsCallback()
	{
		int closed = 0;
		m_engine.InventoryManager.CurrentGem = new Gem(100);
		ShopMiniDialog shop = MiniShop(() => closed++);
		Assert.Equal("Mileage Shop", shop.m_titleInfoLabel.text);
		Assert.Equal("Purchase Terms", shop.m_infoButtonLabel.text);
		ShopRenderer[] rows = shop._scrollViewGrid.GetComponentsInChildren<ShopRenderer>();
		Assert.Equal(new[] { "Hero Level Package", "Gold Pouch", "Starter Package" }, rows.Select(r => r.m_nameLabel.text));
		// With 100 gems, the first row is not highlighted and the other two are.
		Assert.Equal(new[] { false, true, true }, rows.Select(r => r.m_highlight.activeSelf));

		UICamera.Click(rows[1].gameObject);
		// Clicking Gold Pouch opens a purchase confirm showing its price, 50.
		Assert.Equal("50", Shown<NormalDialog>().m_priceLabel.text);

		UICamera.Click(shop.m_infoButton.gameObject);
		Assert.Equal(new[] { Config.WithdrawalInfoURL }, Host.OpenedURLs);

		UICamera.Click(shop.m_closeButton.gameObject);
		Frames(5);
		Assert.True(shop == null);
		Assert.Equal(1, closed);
	}

	[Fact]
	public void MiniShopPurchaseShowsItsRewardsOneAfterAnotherAndTheMailNotice()
	{
		WrapShopItemInfo mailPackage = new WrapShopItemInfo { Info = new ShopItemInfo { ShopTableID = 900, ShopType = ShopType.Normal, NameText = "Mail Package", PurchaseType = PurchaseType.Gem, Price = 10, ProductType = ProductType.PackageCommon, PackageItemID = 201, RequireMinLevel = 1 } };
		// ShopItems is static, so the package is removed in finally even if an assert fails.
		ShopDataManager.ShopItems.Add(mailPackage);
		try
		{
			m_server.Shop.Items.Add(mailPackage.Info);
			// Server and client each hold exactly the package's price of 10 gems.
			m_server.Wallet.Gem = new Gem(10);
			m_engine.InventoryManager.CurrentGem = new Gem(10);
			ShopMiniDialog shop = MiniShop(null);
			// OnShopClick is private in ShopBaseDialog, so it is called by reflection, as a row
			// click would call it.
			typeof(ShopBaseDialog).GetMethod("OnShopClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shop, new object[] { mailPackage });
			UICamera.Click(Shown<NormalDialog>().m_confirmButton.gameObject);
			Frames(3);

			Assert.Equal("has been sent to your mail box.", Shown<NormalDialog>().m_infoLabel.text);
			ItemRewardCompleteDialog first = Shown<ItemRewardCompleteDialog>();
			Assert.Equal("Gold x5,000", first.m_itemLabel.text);
			// The package's rewards are shown one dialog at a time. Closing the gold reward brings
			// up the gem reward.
			UICamera.Click(first.m_closeButton.gameObject);
			Frames(5);
			Assert.Equal("Gem x300", Shown<ItemRewardCompleteDialog>().m_itemLabel.text);
		}
		finally
		{
			ShopDataManager.ShopItems.Remove(mailPackage);
		}
	}

	/// <summary>
	/// The shop as the camp opens it, its items on sale at the game server.
	/// </summary>
	private ShopDialog Shop()
	{
		// Every client shop item is copied to the server's list so that purchases are accepted
		// there.
		m_server.Shop.Items.AddRange(ShopDataManager.ShopItems.Select(item => item.Info));
		CampScene.Shop();
		m_engine.UIContainer.CreateShopDialog(0);
		return Shown<ShopDialog>();
	}

	private static ShopRenderer[] Rows(ShopDialog shop)
	{
		return shop._scrollViewGrid.GetComponentsInChildren<ShopRenderer>();
	}

	[Fact]
	public void ShopListsItsItemsBuysAsTheServerDoesSwitchesShopsAndCloses()
	{
		m_server.Wallet.Gem = m_engine.InventoryManager.CurrentGem = new Gem(80);
		ShopDataManager.SetMileageInfo(2500, 0);
		ShopDialog shop = Shop();
		Assert.Equal("Shop", shop.GetComponentInChildren<TopGoodsBar>().m_titleLabel.text);
		Assert.Equal(new[] { "Gold Pouch", "Warrior Package", "Daily Gift", "Hero Level Package", "Gem Chest", "Starter Package" }, Rows(shop).Select(r => r.m_nameLabel.text));
		Assert.Equal("2,500", Get<UILabel>(shop.m_shopMileagePanel, "m_currentMileageLabel").text);

		// Gold Pouch costs 50 gems, so 80 leaves 30 on both server and client, and 10,000 gold is
		// added.
		Click(Rows(shop)[0]);
		Click(Shown<NormalDialog>().m_confirmButton);
		Assert.Equal(30, m_server.Wallet.Gem.RawValue);
		Assert.Equal(30, m_engine.InventoryManager.CurrentGem.RawValue);
		Assert.Equal(10000, m_engine.InventoryManager.CurrentGold.RawValue);
		Assert.Equal("Gold x10,000", Shown<ItemRewardCompleteDialog>().m_itemLabel.text);

		// The current button opens the navigation menu. Button 2 switches the dialog to the Black
		// Market's items and title.
		Click(Get<UIButton>(shop.m_shopNavigation, "m_currentButton"));
		Click(Get<UIButton[]>(shop.m_shopNavigation, "m_buttons")[2]);
		Assert.Equal(new[] { "Smuggled Gems", "Rare Warrior Package" }, Rows(shop).Select(r => r.m_nameLabel.text));
		Assert.Equal("Black Market", shop.GetComponentInChildren<TopGoodsBar>().m_titleLabel.text);

		// Closing through the top bar's close button destroys the shop dialog.
		Click(shop.GetComponentInChildren<TopGoodsBar>().transform.FindChild("m_closeButton").GetComponent<UIButton>());
		Assert.True(shop == null);
	}

	[Fact]
	public void APackageOrAPetWithoutRoomIsRefusedWithItsNoticeAndOneWithRoomShowsItsItems()
	{
		m_engine.InventoryManager.CurrentGold = new Gold(5000);
		// With two free slots the three-item Warrior Package is refused for lack of bag room. The
		// confirm only closes the notice.
		m_engine.InventoryManager.TotalInventoryCount = 2;
		ShopDialog shop = Shop();
		Click(Rows(shop)[1]);
		Assert.Equal("Not enough room in your bag.", Shown<NormalDialog>().m_infoLabel.text);
		Click(Shown<NormalDialog>().m_confirmButton);

		// A pet package is refused with its own notice, even with gold and bag room.
		WrapShopItemInfo pet = new WrapShopItemInfo { Info = new ShopItemInfo { ShopType = ShopType.Normal, PurchaseType = PurchaseType.Gold, Price = 10, ProductType = ProductType.PackageItem, PackageItemID = 101, IsPet = true } };
		typeof(ShopBaseDialog).GetMethod("OnShopClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shop, new object[] { pet });
		Assert.Equal("Not enough room for another pet.", Shown<NormalDialog>().m_infoLabel.text);
		Click(Shown<NormalDialog>().m_confirmButton);

		m_server.Wallet.Gold = new Gold(5000);
		// Three free slots are enough, so the package's three items are listed and land in the
		// bag.
		m_engine.InventoryManager.TotalInventoryCount = 3;
		Click(Rows(shop)[1]);
		Click(Shown<NormalDialog>().m_confirmButton);
		Assert.Equal("Item 1001\nItem 1002\nItem 1003", Shown<ItemBuyResultDialog>().m_itemLabel.text);
		Assert.Equal(3, m_engine.InventoryManager.ItemCountInBag);
	}

	[Fact]
	public void ShopNavigationShowsTheShopsOpensAndClosesItsMenuAndReportsThePick()
	{
		ShopNavigation nav = CampScene.Navigation(null);
		UIButton[] buttons = Get<UIButton[]>(nav, "m_buttons");
		TweenAlpha tween = Get<TweenAlpha>(nav, "m_tweenAlpha");
		UIButton current = Get<UIButton>(nav, "m_currentButton");
		ShopType picked = ShopType.Normal;
		nav.OnSelectButton = type => picked = type;

		m_engine.GuildManager.GuildID = 0;
		// With GuildID 0 the guild shop button is disabled. The button for the current shop
		// (Normal) is hidden.
		nav.Init(ShopType.Normal);
		Assert.Equal(new[] { "ShopIcon", "GuildShopIcon", "townicon_ExplorationShop" }, buttons.Select(b => b.GetComponent<UISprite>().spriteName));
		Assert.Equal(new[] { "Shop", "Guild Shop", "Black Market" }, Get<UILabel[]>(nav, "m_buttonLabels").Select(l => l.text));
		Assert.Equal(new[] { true, false, true }, buttons.Select(b => b.isEnabled));
		Assert.Equal("Shops", Get<UILabel>(nav, "m_currentButtonLabel").text);
		Assert.False(buttons[0].gameObject.activeSelf);

		UICamera.Click(current.gameObject);
		// The menu opens over twelve frames, with its modal on and the alpha tween at 1. Picking a
		// shop reports it and closes the menu, and the tween returns to 0.
		Frames(12);
		Assert.True(buttons[2].gameObject.activeSelf);
		Assert.True(Get<GameObject>(nav, "m_modal").activeSelf);
		Assert.Equal(1f, tween.value);

		UICamera.Click(buttons[2].gameObject);
		Assert.Equal(ShopType.BlackMarket, picked);
		Frames(12);
		Assert.False(buttons[2].gameObject.activeSelf);
		Assert.Equal(0f, tween.value);

		// Joining a guild and calling Init again enables the guild shop button.
		m_engine.GuildManager.GuildID = 7;
		nav.Init(ShopType.Normal);
		Assert.True(buttons[1].isEnabled);
	}

	[Fact]
	public void LobbyTopBarShowsThePlayerHisExpAndBuffsWithTheirTooltip()
	{
		m_engine.Player.ClassID = 2;
		m_engine.PlayerInfo.UserName = "Kate";
		m_engine.PlayerInfo.Level = new Level(30);
		m_engine.PlayerInfo.Exp = 300;
		// Experience 300 of 800 fills the gauge to 0.375, and the label shows it as a percentage.
		m_engine.Player.Stat.NextLevelExp = 800;
		HUDScene hud = Prefabs.Scene<HUDScene>();
		hud.m_systemDialog.SetActive(false);
		// The HUD scene owns the system dialog, which the setting button opens.
		m_engine.UIContainer.HudScene = hud;

		VillageTypeTopGoodsBar bar = CampScene.TopBar();
		int shop = -1;
		bar.SetData(index => shop = index);
		bool? shown = null;
		bar.onShowDialog = show => shown = show;
		bar.gameObject.SetActive(true);
		Frames(1);

		Assert.Equal("Kate Knights", bar.m_knightageName.text);
		Assert.True(bar.m_characterObj.activeSelf);
		Assert.Equal("lobby_ch_02", Get<string>(bar.m_creatureImage, "m_textureName"));
		// The buff container starts 5 past the right end of the knightage name.
		Assert.Equal(bar.m_knightageName.width + 5f, bar.m_buffContainer.transform.localPosition.x);
		Assert.Equal("30", bar.m_creatureLevel.text);
		Assert.Equal(0.375f, bar.m_combatEXPGauge.value);
		Assert.Equal(0.375f.ToString("P"), bar.m_expLabel.text);

		// At level 60 the gauge is full and reads "MAX". At 63 the guardian image is used instead.
		m_engine.PlayerInfo.Level = new Level(60);
		Frames(1);
		Assert.Equal(1f, bar.m_combatEXPGauge.value);
		Assert.Equal("MAX", bar.m_expLabel.text);
		m_engine.PlayerInfo.Level = new Level(63);
		bar.SetCharacterIcon(2);
		Frames(1);
		Assert.True(bar.m_guardianCharacterObj.activeSelf);
		Assert.Equal("lobby_Guardian_02", Get<string>(bar.m_guardianCreatureImage, "m_textureName"));

		// The shop button reports index 0. The setting button reports false to onShowDialog and
		// opens the HUD's system dialog.
		bar.OnClickShop();
		bar.OnClickSettingButton();
		Assert.Equal(0, shop);
		Assert.False(shown);
		Assert.True(hud.m_systemDialog.activeSelf);

		Handle first = bar.AddUniqueBuffIcon("icon_attack", "Attack up");
		bar.AddUniqueBuffIcon("icon_guard", "Guard up");
		// An empty icon name returns null and adds no icon. The two real icons sit 40 apart.
		Assert.Null(bar.AddUniqueBuffIcon("", "none"));
		BuffComponent[] icons = bar.m_buffContainer.GetComponentsInChildren<BuffComponent>();
		Assert.Equal(new[] { 0f, 40f }, icons.Select(i => i.transform.localPosition.x));
		// Pressing an icon shows its tooltip at a fixed offset. Releasing it fades the tooltip to
		// alpha 0 within three frames.
		UICamera.Press(icons[1].gameObject, true);
		TooltipRenderer tooltip = bar.m_buffContainer.GetComponentInChildren<TooltipRenderer>();
		Assert.Equal("Guard up", tooltip.m_uiLabel.text);
		Assert.Equal(new Vector3(35f, -70f, 0f), tooltip.transform.localPosition);
		UICamera.Press(icons[1].gameObject, false);
		Frames(3);
		Assert.Equal(0f, tooltip.m_uiLabel.alpha);

		// Removing the first buff by its handle moves the remaining icon to x 0.
		bar.RemoveBuffIcon(first);
		Frames(1);
		Assert.Equal(0f, bar.m_buffContainer.GetComponentInChildren<BuffComponent>().transform.localPosition.x);
	}
}
