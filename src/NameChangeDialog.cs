using System;
using Assets.Script.Engine;
using ServerLibrary.Packets;
using UnityEngine;

/// <summary>
/// The nickname-change mail's dialog: the player types the new name, and the confirm button
/// (OnButtonClick) with a name typed sends it with the mail number. When the server gives the
/// character the name, the mail number is handed back as claimed; a refusal shows its error. The
/// dialog closes when the reply has come.
/// </summary>
public class NameChangeDialog : DialogComponent
{
	public UIInput m_nameInput;

	private long m_mailNo;
	private Action<long> m_onComplete;

	public void SetData(int mailNo, Action<long> onComplete)
	{
		m_mailNo = mailNo;
		m_onComplete = onComplete;
	}

	public void OnButtonClick(GameObject target)
	{
		if (string.IsNullOrEmpty(m_nameInput.value))
			return;

		NickNameChangeRequestPacket packet = new NickNameChangeRequestPacket();
		packet.MailNO = m_mailNo;
		packet.NickName = m_nameInput.value;
		PacketBoomerangForGameServer<NickNameChangeRequestPacket, NickNameChangeConfirmPacket> task = new PacketBoomerangForGameServer<NickNameChangeRequestPacket, NickNameChangeConfirmPacket>(packet);
		StartCoroutine(task.Go(this, OnNickNameChanged, true, null));
	}

	private void OnNickNameChanged(NickNameChangeConfirmPacket packet)
	{
		if (packet.Result == MailTransitionResult.RESULT_SUCCESS)
		{
			Engine.Instance.PlayerInfo.CreatureName = packet.NickName;
			m_onComplete(m_mailNo);
		}
		else
		{
			Engine.Instance.UIContainer.CreateNoticeDialog(NoticeType.OK, UIStringDatas.GetStringData(UIStringDatas.StringData.Notice),
				UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm), ErrorTable.Get((int)packet.Result), null, -1.0f, string.Empty, true);
		}
		Close();
	}
}
