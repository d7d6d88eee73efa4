using System;
using ServerLibrary.Packets;
using UnityEngine;

/// <summary>
/// One item in an item list; a click reports its index.
/// </summary>
public class InventoryRenderer : MonoBehaviour
{
	public Action<int> m_SeletClickEvent;

	public void setData(ItemTableID itemTableID, int index)
	{
		throw new NotImplementedException();
	}
}
