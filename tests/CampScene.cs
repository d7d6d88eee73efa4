using Assets.Script;
using Assets.Script.Equipment.Runestone;
using UnityEngine;

/// <summary>
/// The camp scene's inactive "Camp" HUD (widgets named after their fields, buttons wired to
/// OnButtonClick, a show tween, the top bar prefab, an event badge of shop item 1) and what the UI
/// root holds for it: four chat tabs, the mark and bubble containers, the menu bar and auction
/// prefabs, the inventory, mail box, shop, storage and friend list bundles.
/// </summary>
public static class CampScene
{
	public static CampFireHUDScene Build(UIContainer ui)
	{
		ui.m_chatTabs = new UIToggle[4];
		for (int i = 0; i < 4; i++)
			ui.m_chatTabs[i] = Prefabs.Child<UILabel>("chatTab" + i, ui.gameObject).gameObject.AddComponent<UIToggle>();
		ui.m_creatureMarkContainer = Prefabs.Child<CreatureMarkContainer>("marks", ui.gameObject);
		ui.m_speechBubbleContainer = Prefabs.Child<SpeechBubbleContainer>("bubbles", ui.gameObject);
		ui.m_commonMenuBar = Prefabs.Asset<CommonMenuBar>();
		ui.m_auctionDialog = Prefabs.Asset<AuctionDialog>();
		InventoryDialog inventory = Prefabs.Bundle<InventoryDialog>(UIBundleType.InventoryDialog);
		World.OnClick(inventory.m_closeButton, inventory, "Close", false);
		Shop();
		StorageDialog storage = Prefabs.Bundle<StorageDialog>(UIBundleType.StorageDialog);
		World.OnClick(storage.m_closeButton, storage, "Close", false);
		FriendsListDialog friends = Prefabs.Bundle<FriendsListDialog>(UIBundleType.FriendsListDialog);
		World.OnClick(friends.m_closeButton, friends, "Close", false);
		MailBox(ui);

		CampFireHUDScene camp = Prefabs.Build<CampFireHUDScene>("Camp");
		camp.gameObject.AddComponent<TweenAlpha>();
		camp.m_topgoodsBarPrefab = TopBar();
		Host.RegisterAsset("prefabs", camp.m_topgoodsBarPrefab.gameObject);
		camp.villageUI = new VillageUI();
		camp.m_villageEventBadge = new[] { Prefabs.Child<EventBadge>("eventBadge", camp.gameObject) };
		camp.m_villageEventBadge[0].m_shopTableID = 1;
		camp.m_noticeLabels = new[] { Prefabs.Child<UILabel>("notice", camp.gameObject) };
		Prefabs.Child<UISprite>("Sprite", camp.m_gotoVillageButton2.gameObject);
		foreach (UIButton button in camp.GetComponentsInChildren<UIButton>(true))
			World.OnClick(button, camp, "OnButtonClick", true);
		return camp;
	}

	/// <summary>
	/// The mail box bundle: tabs, a scroll view of four rows, the top bar; refresh and receive-all
	/// wired. The UI container gets the prefabs of the special mails' choice dialogs.
	/// </summary>
	public static MailBoxDialog MailBox(UIContainer ui)
	{
		ui.m_nameChangeDialog = Choice<NameChangeDialog>(1, null);
		ui.m_itemSelectDialog = Choice<ItemSelectDialog>(1, null);
		ui.m_jewarlySelectDialog = Choice<JewarlySelectDialog>(4, "m_accessoryButtons");
		ui.m_equipItemTypeSelectDialog = Choice<EquipItemTypeSelectDialog>(6, "m_typeButtons");
		MailBoxDialog mailBox = Prefabs.Bundle<MailBoxDialog>(UIBundleType.MailBoxDialog);
		mailBox.tabContainer = Prefabs.Child<TabContainer>("tabs", mailBox.gameObject);
		mailBox.tabContainer.m_tabbuttonPrefab = Prefabs.Asset<Tabbutton>();
		Prefabs.Wire(mailBox.tabContainer);
		mailBox.scrollViewWrap = Prefabs.Child<UIWrapContentEx>("wrap", Prefabs.Child<UIScrollView>("scroll", mailBox.gameObject).gameObject);
		for (int i = 0; i < 4; i++)
			Prefabs.Build<MailBoxListRenderer>("row" + i).transform.parent = mailBox.scrollViewWrap.transform;
		mailBox.TopGoodsBarPrefeb = DialogTopBar();
		World.OnClick(mailBox.refreshButton, mailBox, "OnButtonClick", true);
		World.OnClick(mailBox.receiveAllButton, mailBox, "OnButtonClick", true);
		return mailBox;
	}

	/// <summary>
	/// The shop bundle: a grid for the rows of its row prefab (a button), the navigation, the mileage
	/// panel and the top bar.
	/// </summary>
	public static ShopDialog Shop()
	{
		ShopDialog shop = Prefabs.Bundle<ShopDialog>(UIBundleType.ShopDialog);
		shop._shopRenderer = Prefabs.Asset<ShopRenderer>();
		shop._shopRenderer.gameObject.AddComponent<UIButton>();
		shop.m_topGoodsBarPrefeb = DialogTopBar();
		shop.m_shopNavigation = Navigation(shop.gameObject);
		shop.m_shopMileagePanel = MileagePanel(shop.gameObject);
		return shop;
	}

	/// <summary>
	/// The shop navigation (under the parent when given): a button and label for each shop in its
	/// order, its animator and fade, its buttons wired.
	/// </summary>
	public static ShopNavigation Navigation(GameObject parent)
	{
		ShopNavigation navigation = Prefabs.Child<ShopNavigation>("navigation", parent);
		string[] shops = { "Normal", "Guild", "BlackMarket" };
		UIButton[] buttons = new UIButton[3];
		UILabel[] labels = new UILabel[3];
		for (int i = 0; i < 3; i++)
		{
			buttons[i] = Prefabs.Child<UISprite>(shops[i] + "ShopButton", navigation.gameObject).gameObject.AddComponent<UIButton>();
			labels[i] = Prefabs.Child<UILabel>(shops[i] + "ShopLabel", buttons[i].gameObject);
		}
		Prefabs.Set(navigation, "m_buttons", buttons);
		Prefabs.Set(navigation, "m_buttonLabels", labels);
		Prefabs.Set(navigation, "m_animator", navigation.gameObject.AddComponent<Animator>());
		navigation.gameObject.AddComponent<UIWidget>();
		TweenAlpha tween = navigation.gameObject.AddComponent<TweenAlpha>();
		tween.from = 0f;
		tween.enabled = false;
		Prefabs.Set(navigation, "m_tweenAlpha", tween);
		Prefabs.Wire(navigation);
		foreach (UIButton button in navigation.GetComponentsInChildren<UIButton>(true))
			World.OnClick(button, navigation, "OnButtonClick", true);
		return navigation;
	}

	/// <summary>
	/// The shop's mileage panel (under the parent when given): three gauge marks, its claim and help
	/// buttons wired.
	/// </summary>
	public static ShopMileagePanel MileagePanel(GameObject parent)
	{
		ShopMileagePanel panel = Prefabs.Child<ShopMileagePanel>("mileage", parent);
		ShopMileagePanel.RewardGaugeMark[] marks = new ShopMileagePanel.RewardGaugeMark[3];
		for (int i = 0; i < 3; i++)
			marks[i] = new ShopMileagePanel.RewardGaugeMark { Mark = Prefabs.Child<UISprite>("mark" + i, panel.gameObject).gameObject, RewardIcon = Prefabs.Child<UISprite>("rewardIcon" + i, panel.gameObject).gameObject, pointLabel = Prefabs.Child<UILabel>("point" + i, panel.gameObject) };
		Prefabs.Set(panel, "m_rewardGaugeMarks", marks);
		Prefabs.Wire(panel);
		World.OnClick(Prefabs.Get<UIButton>(panel, "m_mileageRewardButton"), panel, "OnMileageRewardButton", true);
		World.OnClick(Prefabs.Get<UIButton>(panel, "m_helpButton"), panel, "OnQuestionButton", true);
		return panel;
	}

	/// <summary>
	/// The dialogs' top bar: its close, shop and mail box buttons wired.
	/// </summary>
	public static TopGoodsBar DialogTopBar()
	{
		TopGoodsBar bar = Prefabs.Asset<TopGoodsBar>();
		World.OnClick(Prefabs.Child<UIButton>("m_closeButton", bar.gameObject), bar, "OnClickClose", false);
		World.OnClick(Prefabs.Child<UIButton>("m_goShopButton", bar.gameObject), bar, "OnClickShop", false);
		World.OnClick(bar.m_mailBoxButton, bar, "OnClickMailBox", false);
		return bar;
	}

	/// <summary>
	/// A choice dialog's prefab: its buttons wired to its handler, and to the field that holds them
	/// when it has one.
	/// </summary>
	private static T Choice<T>(int buttonCount, string buttonsField) where T : DialogComponent
	{
		T prefab = Prefabs.Asset<T>();
		UIButton[] buttons = new UIButton[buttonCount];
		for (int i = 0; i < buttonCount; i++)
			World.OnClick(buttons[i] = Prefabs.Child<UIButton>("button" + i, prefab.gameObject), prefab, "OnButtonClick", true);
		if (buttonsField != null)
			Prefabs.Set(prefab, buttonsField, buttons);
		return prefab;
	}

	/// <summary>
	/// The lobby top bar, inactive: portraits, level label, buff icon and tooltip prefabs, its shop and
	/// mail box buttons wired.
	/// </summary>
	public static VillageTypeTopGoodsBar TopBar()
	{
		VillageTypeTopGoodsBar bar = Prefabs.Build<VillageTypeTopGoodsBar>("topBar");
		bar.m_creatureImage = Prefabs.TextureLoader(bar);
		bar.m_guardianCreatureImage = Prefabs.TextureLoader(bar);
		bar.m_guardianCreatureImageFrame = Prefabs.TextureLoader(bar);
		Prefabs.Child<UILabel>("LvLabel", bar.m_creatureLevel.gameObject);
		bar.m_tooltipRanderer = Prefabs.Asset<TooltipRenderer>();
		bar.m_buffComponentRenderer = Prefabs.Asset<BuffComponent>();
		bar.m_buffComponentRenderer.m_animator = bar.m_buffComponentRenderer.gameObject.AddComponent<Animator>();
		World.OnClick(Prefabs.Child<UIButton>("m_goShopButton", bar.gameObject), bar, "OnClickShop", false);
		World.OnClick(bar.m_mailBoxButton, bar, "OnClickMailBox", false);
		return bar;
	}
}
