using System.Collections.Generic;
using Assets.Script.Engine;
using ServerLibrary.Packets;

/// <summary>
/// The shop of a kind, opened at a tab: its items as rows (a row's click buys it), the navigation to
/// the other shops, the mileage panel, and the top bar with the shop's title, the purse and the close
/// button. A purchase's rewards show one after another.
/// </summary>
public class ShopDialog : ShopBaseDialog
{
	public UIGrid _scrollViewGrid;
	public ShopRenderer _shopRenderer;
	public TopGoodsBar m_topGoodsBarPrefeb;
	public ShopNavigation m_shopNavigation;
	public ShopMileagePanel m_shopMileagePanel;

	private TopGoodsBar m_topGoodsBar;
	private readonly List<ShopRenderer> m_rendererList = new List<ShopRenderer>();

	public ShopType ShopType { get; private set; }
	public int TabIndex { get; private set; }

	/// <summary>
	/// Also called by the navigation with the shop picked; the top bar's shop link opens the normal shop.
	/// </summary>
	public void SetData(ShopType shopType, int tabIndex)
	{
		ShopType = shopType;
		TabIndex = tabIndex;
		if (m_topGoodsBar == null)
		{
			m_topGoodsBar = Instantiate(m_topGoodsBarPrefeb, transform);
			m_shopNavigation.OnSelectButton = type => SetData(type, 0);
			m_shopMileagePanel.SetReweardItems(m_rewardElements);
		}

		m_topGoodsBar.SetData(UIStringDatas.GetStringData(shopType == ShopType.BlackMarket ? UIStringDatas.StringData.BlackMarketShopTitleStr : shopType == ShopType.Guild ? UIStringDatas.StringData.GuildShopTitleStr : UIStringDatas.StringData.Shop),
			Close, index => SetData(ShopType.Normal, index), null);
		m_shopNavigation.Init(shopType);
		m_shopMileagePanel.SetInfo(tabIndex);

		foreach (ShopRenderer renderer in m_rendererList)
			renderer.Dispose();
		m_rendererList.Clear();
		foreach (WrapShopItemInfo info in ShopDataManager.ShopItems.FindAll(item => item.Info.ShopType == shopType))
		{
			ShopRenderer renderer = Instantiate(_shopRenderer, _scrollViewGrid.transform);
			renderer.name = "ShopRenderer" + m_rendererList.Count.ToString("000");
			renderer.SetData(info, false, OnShopClick);
			m_rendererList.Add(renderer);
		}
		_scrollViewGrid.Reposition();
	}

	/// <summary>
	/// Each reward dialog shows the next one when it closes, until the queue is empty.
	/// </summary>
	protected override void ShowReward()
	{
		if (m_rewardElements.Count == 0)
			return;

		Engine.Instance.UIContainer.CreateItemRewardCompleteDialog(GetItemCause.Buy, m_rewardElements.Dequeue()).OnDispose += ShowReward;
	}

	/// <summary>
	/// The rewards, the notice of mailed goods, the items, and the mileage the purchase added.
	/// </summary>
	protected override void RecieveItemProcess(ShopResultProduct resultProduct)
	{
		base.RecieveItemProcess(resultProduct);
		ShowReward();
		if (resultProduct.MailBoxInfos.Length > 0)
			Engine.Instance.UIContainer.CreateNoticeDialog(NoticeType.OK, UIStringDatas.GetStringData(UIStringDatas.StringData.Notice), UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm), UIStringDatas.GetStringData(UIStringDatas.StringData.ResultSendToMailBox));

		UIRecieveItemResult(resultProduct, Engine.Instance.ShopDataManager.GetShopItem(m_shopBuyProcess.SelectedShopTableID).Info);
		m_shopMileagePanel.SetInfo(TabIndex);
	}
}
