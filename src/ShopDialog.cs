/// <summary>
/// The shop of a kind, opened at a tab.
/// </summary>
public class ShopDialog : DialogComponent
{
	public UILabel m_titleLabel;

	public ShopType ShopType { get; private set; }
	public int TabIndex { get; private set; }

	public void SetData(ShopType shopType, int tabIndex)
	{
		ShopType = shopType;
		TabIndex = tabIndex;
		m_titleLabel.text = UIStringDatas.GetStringData(shopType == ShopType.BlackMarket ? UIStringDatas.StringData.BlackMarketShopTitleStr : shopType == ShopType.Guild ? UIStringDatas.StringData.GuildShopTitleStr : UIStringDatas.StringData.Shop);
	}
}
