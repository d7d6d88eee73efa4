using System;
using ServerLibrary.Packets;
using UnityEngine;

/// <summary>
/// An item slot: the icon of a stack item, an item or a named icon.
/// </summary>
public class InventoryEquipSlot : MonoBehaviour
{
	public void SetData(StackItemTableID stackItemTableID, Action onClick, bool showCount, int count)
	{
		throw new NotImplementedException();
	}

	public void SetData(ItemTableID itemTableID, Action onClick)
	{
		throw new NotImplementedException();
	}

	public void SetData(string icon)
	{
		throw new NotImplementedException();
	}
}
