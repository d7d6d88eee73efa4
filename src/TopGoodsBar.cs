using System;
using UnityEngine;

/// <summary>
/// The bar across the top of a dialog: its title, the close button, the shop link, the help button
/// (shown when the dialog has help) and the mail box button. Its buttons send OnClickClose,
/// OnClickShop and OnClickHelp.
/// </summary>
public class TopGoodsBar : MonoBehaviour
{
	public UILabel m_titleLabel;
	public UIButton m_helpButton;
	public UIButton m_mailBoxButton;

	public Action<int> GoShop;

	private Action m_onClose;
	private Action m_onHelp;

	protected virtual void Update()
	{
	}

	public void SetData(string title, Action onClose, Action<int> goShop, Action onHelp, TopGoodsBarType type = TopGoodsBarType.NormalType)
	{
		m_titleLabel.text = title;
		m_onClose = onClose;
		GoShop = goShop;
		m_onHelp = onHelp;
		m_helpButton.gameObject.SetActive(onHelp != null);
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

	public void OnClickHelp()
	{
		if (m_onHelp != null)
			m_onHelp();
	}
}
