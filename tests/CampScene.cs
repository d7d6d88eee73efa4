using Assets.Script;
using UnityEngine;

/// <summary>
/// The camp scene's inactive "Camp" HUD (widgets named after their fields, buttons wired to
/// OnButtonClick, a show tween, the top bar prefab, an event badge of shop item 1) and what the UI
/// root holds for it: four chat tabs, the mark and bubble containers, the menu bar and auction
/// prefabs, the inventory, mail box and shop bundles.
/// </summary>
public static class CampScene
{
	public static CampFireHUDScene Build(UIContainer ui)
	{
		ui.m_chatTabs = new UIToggle[4];
		for (int i = 0; i < 4; i++)
		{
			ui.m_chatTabs[i] = Child<UIToggle>("chatTab" + i, ui.gameObject);
			ui.m_chatTabs[i].gameObject.AddComponent<UILabel>();
		}
		ui.m_creatureMarkContainer = Child<CreatureMarkContainer>("marks", ui.gameObject);
		ui.m_speechBubbleContainer = Child<SpeechBubbleContainer>("bubbles", ui.gameObject);
		ui.m_commonMenuBar = Prefabs.Asset<CommonMenuBar>();
		ui.m_auctionDialog = Prefabs.Asset<AuctionDialog>();
		Prefabs.Bundle<InventoryDialog>(UIBundleType.InventoryDialog);
		Prefabs.Bundle<ShopDialog>(UIBundleType.ShopDialog);
		MailBoxDialog mailBox = Prefabs.Bundle<MailBoxDialog>(UIBundleType.MailBoxDialog);
		mailBox.tabContainer = Child<TabContainer>("tabs", mailBox.gameObject);
		mailBox.tabContainer.m_tabbuttonPrefab = Prefabs.Asset<Tabbutton>();
		Prefabs.Wire(mailBox.tabContainer);
		mailBox.scrollViewWrap = Child<UIWrapContentEx>("wrap", Child<UIScrollView>("scroll", mailBox.gameObject).gameObject);
		for (int i = 0; i < 4; i++)
			Prefabs.Build<MailBoxListRenderer>("row" + i).transform.parent = mailBox.scrollViewWrap.transform;
		mailBox.TopGoodsBarPrefeb = Prefabs.Asset<TopGoodsBar>();

		VillageTypeTopGoodsBar bar = Prefabs.Build<VillageTypeTopGoodsBar>("topBar");
		bar.m_creatureImage = Child<UITexture>("image", bar.gameObject).gameObject.AddComponent<UITextureLoaderFromAssetBundle>();
		bar.m_guardianCreatureImage = Child<UITexture>("guardianImage", bar.gameObject).gameObject.AddComponent<UITextureLoaderFromAssetBundle>();
		Child<UILabel>("LvLabel", bar.m_creatureLevel.gameObject);
		Host.RegisterAsset("prefabs", bar.gameObject);

		CampFireHUDScene camp = Prefabs.Build<CampFireHUDScene>("Camp");
		camp.gameObject.AddComponent<TweenAlpha>();
		camp.m_topgoodsBarPrefab = bar;
		camp.villageUI = new VillageUI();
		camp.m_villageEventBadge = new[] { Child<EventBadge>("eventBadge", camp.gameObject) };
		camp.m_villageEventBadge[0].m_shopTableID = 1;
		camp.m_noticeLabels = new[] { Child<UILabel>("notice", camp.gameObject) };
		Child<UISprite>("Sprite", camp.m_gotoVillageButton2.gameObject);
		foreach (UIButton button in camp.GetComponentsInChildren<UIButton>(true))
			World.OnClick(button, camp, "OnButtonClick", true);
		return camp;
	}

	private static T Child<T>(string name, GameObject parent) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}
}
