using System;
using UnityEngine;

/// <summary>
/// One shop row: the item's name and price, and its highlight; a click on the row reports its item.
/// </summary>
public class ShopRenderer : MonoBehaviour
{
	public UILabel m_nameLabel;
	public UILabel m_priceLabel;
	public GameObject m_highlight;

	private WrapShopItemInfo m_info;
	private Action<WrapShopItemInfo> m_onClick;

	public void SetData(WrapShopItemInfo info, bool highlight, Action<WrapShopItemInfo> onClick)
	{
		m_info = info;
		m_onClick = onClick;
		m_nameLabel.text = info.Info.NameText;
		m_priceLabel.text = info.Info.GetPriceString();
		m_highlight.SetActive(highlight);
	}

	private void OnClick()
	{
		if (m_onClick != null)
			m_onClick(m_info);
	}

	public void Dispose()
	{
		Destroy(gameObject);
	}
}
