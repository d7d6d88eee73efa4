using Assets.Script;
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
		Prefabs.Bundle<ShopDialog>(UIBundleType.ShopDialog);
		StorageDialog storage = Prefabs.Bundle<StorageDialog>(UIBundleType.StorageDialog);
		World.OnClick(storage.m_closeButton, storage, "Close", false);
		FriendsListDialog friends = Prefabs.Bundle<FriendsListDialog>(UIBundleType.FriendsListDialog);
		World.OnClick(friends.m_closeButton, friends, "Close", false);
		MailBox();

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
	/// The mail box bundle: tabs, a scroll view of four rows, the top bar; refresh and receive-all wired.
	/// </summary>
	public static MailBoxDialog MailBox()
	{
		MailBoxDialog mailBox = Prefabs.Bundle<MailBoxDialog>(UIBundleType.MailBoxDialog);
		mailBox.tabContainer = Prefabs.Child<TabContainer>("tabs", mailBox.gameObject);
		mailBox.tabContainer.m_tabbuttonPrefab = Prefabs.Asset<Tabbutton>();
		Prefabs.Wire(mailBox.tabContainer);
		mailBox.scrollViewWrap = Prefabs.Child<UIWrapContentEx>("wrap", Prefabs.Child<UIScrollView>("scroll", mailBox.gameObject).gameObject);
		for (int i = 0; i < 4; i++)
			Prefabs.Build<MailBoxListRenderer>("row" + i).transform.parent = mailBox.scrollViewWrap.transform;
		mailBox.TopGoodsBarPrefeb = Prefabs.Asset<TopGoodsBar>();
		World.OnClick(mailBox.TopGoodsBarPrefeb.m_mailBoxButton, mailBox.TopGoodsBarPrefeb, "OnClickMailBox", false);
		World.OnClick(mailBox.refreshButton, mailBox, "OnButtonClick", true);
		World.OnClick(mailBox.receiveAllButton, mailBox, "OnButtonClick", true);
		return mailBox;
	}

	/// <summary>
	/// The lobby top bar, inactive: portraits, level label, buff icon and tooltip prefabs, its mail box
	/// button wired.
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
		World.OnClick(bar.m_mailBoxButton, bar, "OnClickMailBox", false);
		return bar;
	}
}
