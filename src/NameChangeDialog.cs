using System;
using UnityEngine;

/// <summary>
/// The nickname-change mail's dialog: the player types the new name, and the confirm button
/// (OnButtonClick) with a name typed hands the mail number back as claimed and closes it.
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

		m_onComplete(m_mailNo);
		Close();
	}
}
