using System;
using ServerLibrary.Packets;
using UnityEngine;

/// <summary>
/// One item in an item list; a click reports its index.
/// </summary>
public class InventoryRenderer : MonoBehaviour
{
	public Action<int> m_SeletClickEvent;

	public ItemTableID m_itemTableID;

	private int m_index;

	public void setData(ItemTableID itemTableID, int index)
	{
		m_itemTableID = itemTableID;
		m_index = index;
	}

	private void OnClick()
	{
		if (m_SeletClickEvent != null)
			m_SeletClickEvent(m_index);
	}
}
