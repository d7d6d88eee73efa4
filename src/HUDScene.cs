using UnityEngine;

/// <summary>
/// Base of the heads-up screens that lie over a town or camp.
/// </summary>
public class HUDScene : MonoBehaviour
{
	protected VillageTypeTopGoodsBar m_villageTypeTopGoodsBar;

	public Assets.Script.VillageUI villageUI;

	public UILabel[] m_noticeLabels;
	public GameObject m_systemDialog;

	public virtual void SetVisibleUI(bool val)
	{
		gameObject.SetActive(val);
	}

	public void setNoticeLabel(int index, string text)
	{
		m_noticeLabels[index].text = text;
	}

	/// <summary>
	/// Opens the system (settings) dialog over the screen; fromDialog tells that a dialog, not the
	/// screen's own button, asked for it.
	/// </summary>
	public void ShowSystemDialog(bool fromDialog)
	{
		m_systemDialog.SetActive(true);
	}
}
