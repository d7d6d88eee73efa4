using System;
using ServerLibrary.Packets;
using UnityEngine;

/// <summary>
/// The equipment mail's choice of equipment type at the grade it shows: one button per type, Helmet
/// to Weapon in ItemType's order (100 to 600). A click (OnButtonClick) reports the type and closes it.
/// </summary>
public class EquipItemTypeSelectDialog : DialogComponent
{
	public UILabel m_gradeLabel;
	public UIButton[] m_typeButtons;

	private Action<ItemType> m_onSelect;

	public void SetData(int step, GradeType grade, Action<ItemType> onSelect)
	{
		m_gradeLabel.text = grade.ToString();
		m_onSelect = onSelect;
	}

	public void OnButtonClick(GameObject target)
	{
		int index = Array.FindIndex(m_typeButtons, button => button.gameObject == target);
		m_onSelect((ItemType)((index + 1) * 100));
		Close();
	}
}
