using System;
using UnityEngine;

/// <summary>
/// Chooses the skill a new royal rank brings: it shows the rank's name, and a click on a skill
/// button (OnButtonClick) reports that button's index and closes the dialog.
/// </summary>
public class RoyalRankSkillSelectDialog : DialogComponent
{
	public UILabel m_rankLabel;
	public UIButton[] m_skillButtons;

	private Action<int> m_onSelect;

	public void SetData(ServerLibrary.Packets.RoyalRankInfo info, Action<int> onSelect)
	{
		m_rankLabel.text = info.Name;
		m_onSelect = onSelect;
	}

	public void OnButtonClick(GameObject target)
	{
		int index = Array.FindIndex(m_skillButtons, button => button.gameObject == target);
		if (index >= 0 && m_onSelect != null)
			m_onSelect(index);

		Close();
	}
}
