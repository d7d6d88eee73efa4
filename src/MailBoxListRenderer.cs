using System;
using ServerLibrary.Packets;
using UnityEngine;

/// <summary>
/// One mail row: what kind of mail it is and the days it keeps. A click on its receive button hands
/// back the mail number, the mail type and the mail's MailID.
/// </summary>
public class MailBoxListRenderer : MonoBehaviour
{
	private const long DaySec = 24 * 3600;

	/// <summary>
	/// The row's title for each MailType, in the enum's order.
	/// </summary>
	private static readonly UIStringDatas.StringData[] Titles =
	{
		UIStringDatas.StringData.MailRewardPackageItem,
		UIStringDatas.StringData.NicknameMailInfo,
		UIStringDatas.StringData.AccessoryChoiceInfo,
		UIStringDatas.StringData.ChoiceItemNotice
	};

	public UILabel m_titleLabel;
	public UILabel m_remainLabel;
	public UIButton m_receiveButton;

	private MailBoxInfo m_info;
	private Action<long, MailType, int> m_onClick;

	public void setData(MailBoxInfo info, Action<long, MailType, int> onClick)
	{
		m_info = info;
		m_onClick = onClick;
		m_titleLabel.text = UIStringDatas.GetStringData(Titles[(int)info.MailType]);
		m_remainLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.TimerPrefixRemainTime, info.RemainSec / DaySec);
		EventDelegate.Set(m_receiveButton.onClick, OnClickReceive);
	}

	private void OnClickReceive()
	{
		m_onClick(m_info.MailNO, m_info.MailType, m_info.MailID);
	}
}
