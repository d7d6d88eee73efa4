using System;
using ServerLibrary.Packets;

/// <summary>
/// What a purchase or a claimed reward gave: a title for how it came, the item (or the items, a line
/// each) with its count, and the price paid when there is one. Its close button calls Close; onClose
/// runs when it is gone.
/// </summary>
public class ItemBuyResultDialog : DialogComponent
{
	public UILabel m_titleLabel;
	public UILabel m_itemLabel;
	public UILabel m_priceLabel;
	public UIButton m_closeButton;

	public void SetData(string title, string itemText, int price, int depth, Action onClose)
	{
		m_titleLabel.text = title;
		m_itemLabel.text = itemText;
		m_priceLabel.text = price > 0 ? Util.GetCurrencyFormat(price, false) : string.Empty;
		if (depth != 0)
			GetComponent<UIPanel>().depth = depth;
		OnDispose += onClose;
	}

	public static string ItemText(InventoryItem item)
	{
		return UIStringDatas.GetStringData(UIStringDatas.StringData.ItemName) + " " + item.ItemTableID.RawValue;
	}

	public static string ItemText(StackInventoryItem item)
	{
		return UIStringDatas.GetStringData(UIStringDatas.StringData.ItemName) + " " + item.StackItemTableID.RawValue + " " + UIStringDatas.GetStringData(UIStringDatas.StringData.ItemGetCount, item.Count);
	}
}
