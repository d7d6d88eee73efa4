using System;
using Assets.Script.Engine;
using UnityEngine;

/// <summary>
/// The bar across the top of a dialog: its title, the player's gold and gems, the close button, the
/// shop link and the mail box button. Its buttons send OnClickClose, OnClickShop and OnClickMailBox.
/// </summary>
public class TopGoodsBar : MonoBehaviour
{
	public UILabel m_titleLabel;
	public UILabel m_goldLabel;
	public UILabel m_gemLabel;
	public UIButton m_mailBoxButton;

	public Action<int> GoShop;

	private Action m_onClose;

	/// <summary>
	/// The purse follows every change made anywhere.
	/// </summary>
	protected virtual void Update()
	{
		InventoryManager inventory = Engine.Instance.InventoryManager;
		m_goldLabel.text = Util.GetCurrencyFormat((int)inventory.CurrentGold.RawValue, false);
		m_gemLabel.text = Util.GetCurrencyFormat((int)inventory.CurrentGem.RawValue, false);
	}

	/// <summary>
	/// No caller gives the bar a help page (onHelp) or another look (type).
	/// </summary>
	public void SetData(string title, Action onClose, Action<int> goShop, Action onHelp, TopGoodsBarType type = TopGoodsBarType.NormalType)
	{
		m_titleLabel.text = title;
		m_onClose = onClose;
		GoShop = goShop;
	}

	public void SetEnableMailBox(bool enable)
	{
		m_mailBoxButton.gameObject.SetActive(enable);
	}

	public void OnClickClose()
	{
		if (m_onClose != null)
			m_onClose();
	}

	/// <summary>
	/// Opens the shop at its first tab.
	/// </summary>
	public void OnClickShop()
	{
		if (GoShop != null)
			GoShop(0);
	}

	public void OnClickMailBox()
	{
		Engine.Instance.UIContainer.CreateMailBoxDialog();
	}
}
