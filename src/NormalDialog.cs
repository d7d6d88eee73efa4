using System;
using UnityEngine;

/// <summary>
/// The confirm (and cancel) message box: a title, a message and a confirm button with its text.
/// Its buttons send OnButtonClick; confirm runs OnConfirm, cancel runs OnCancel, and both close it
/// unless CloseOnClick is off.
/// </summary>
public class NormalDialog : DialogComponent
{
	public UILabel m_titleLabel;
	public UILabel m_infoLabel;
	public UILabel m_subInfoLabel;
	public UILabel m_confirmButtonLabel;
	public UIButton m_confirmButton;
	public UIButton m_cancelButton;
	public UILabel m_priceLabel;
	public UISprite m_priceIcon;

	public Action OnConfirm;
	public Action OnCancel;
	public bool CloseOnClick = true;

	/// <summary>
	/// A positive lifeTime closes the dialog by itself after that many seconds.
	/// </summary>
	public void setData(int index, string title, string confirmBtn, string info, float lifeTime = -1, bool canCancel = false)
	{
		m_titleLabel.text = title;
		m_confirmButtonLabel.text = confirmBtn;
		m_infoLabel.text = info;
		m_cancelButton.gameObject.SetActive(canCancel);
		m_priceLabel.gameObject.SetActive(false);

		if (lifeTime > 0)
			fadeOutEffect(lifeTime);
	}

	public void SetSubInfo(string subInfo)
	{
		m_subInfoLabel.text = subInfo;
	}

	/// <summary>
	/// Shows the price, with the currency's icon named after the purchase type.
	/// </summary>
	public void SetPrice(string price, PurchaseType purchaseType)
	{
		m_priceLabel.gameObject.SetActive(true);
		m_priceLabel.text = price;
		m_priceIcon.spriteName = purchaseType.ToString();
	}

	public void OnButtonClick(GameObject target)
	{
		if (target == m_confirmButton.gameObject)
		{
			if (OnConfirm != null)
				OnConfirm();
		}
		else if (target == m_cancelButton.gameObject)
		{
			if (OnCancel != null)
				OnCancel();
		}

		if (CloseOnClick)
			Close();
	}
}
