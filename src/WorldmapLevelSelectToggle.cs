using System;
using UnityEngine;

/// <summary>
/// The difficulty toggles of the world-map choice, one radio group: turning toggle i on reports i.
/// Setting SelectedToggleIndex turns its toggle on without reporting.
/// </summary>
public class WorldmapLevelSelectToggle : MonoBehaviour
{
	public UIToggle[] m_toggles;

	private int m_selectedIndex;
	private Action<int> m_onChange;

	public int SelectedToggleIndex
	{
		get { return m_selectedIndex; }
		set
		{
			m_selectedIndex = value;
			m_toggles[value].value = true;
		}
	}

	public void SetData(int depth, int group, Action<int> onChange)
	{
		GetComponent<UIPanel>().depth = depth;
		m_onChange = onChange;
		for (int i = 0; i < m_toggles.Length; i++)
		{
			int index = i;
			m_toggles[i].group = group;
			EventDelegate.Add(m_toggles[i].onChange, () => OnToggleChange(index));
		}
	}

	private void OnToggleChange(int index)
	{
		if (!m_toggles[index].value || index == m_selectedIndex)
			return;

		m_selectedIndex = index;
		m_onChange(index);
	}
}
