using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of tab buttons, each a copy of the tab button prefab laid out by the grid. Choosing a tab,
/// by a click on it or by setting selectedTabbuttonIndex, marks it and raises OnTabSelected with
/// its index.
/// </summary>
public class TabContainer : MonoBehaviour
{
	public Tabbutton m_tabbuttonPrefab;
	public UIGrid m_grid;

	public readonly List<Tabbutton> tabbuttons = new List<Tabbutton>();

	public Action<int> OnTabSelected;

	private int m_selectedTabbuttonIndex = -1;

	public int selectedTabbuttonIndex
	{
		get { return m_selectedTabbuttonIndex; }
		set
		{
			m_selectedTabbuttonIndex = value;
			for (int i = 0; i < tabbuttons.Count; i++)
				tabbuttons[i].m_selectedMark.gameObject.SetActive(i == value);
			if (OnTabSelected != null)
				OnTabSelected(value);
		}
	}

	public void AddTabbutton(string title)
	{
		Tabbutton tab = NGUITools.AddChild(m_grid.gameObject, m_tabbuttonPrefab.gameObject).GetComponent<Tabbutton>();
		int index = tabbuttons.Count;
		tab.m_titleLabel.text = title;
		tab.newIconVisible = false;
		tab.m_selectedMark.gameObject.SetActive(false);
		UIEventListener.Get(tab.gameObject).onClick = go => selectedTabbuttonIndex = index;
		tabbuttons.Add(tab);
		m_grid.Reposition();
	}
}
