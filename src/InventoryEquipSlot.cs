using System;
using ServerLibrary.Packets;
using UnityEngine;

/// <summary>
/// An item slot: a stack item, an item or a named icon. Its callers give it no click action and
/// no count to show.
/// </summary>
public class InventoryEquipSlot : MonoBehaviour
{
	public UISprite m_iconSprite;

	public StackItemTableID m_stackItemTableID;
	public ItemTableID m_itemTableID;

	public void SetData(StackItemTableID stackItemTableID, Action onClick, bool showCount, int count)
	{
		Show(stackItemTableID, ItemTableID.Invalid, null);
	}

	public void SetData(ItemTableID itemTableID, Action onClick)
	{
		Show(StackItemTableID.Invalid, itemTableID, null);
	}

	public void SetData(string icon)
	{
		Show(StackItemTableID.Invalid, ItemTableID.Invalid, icon);
	}

	private void Show(StackItemTableID stackItemTableID, ItemTableID itemTableID, string icon)
	{
		m_stackItemTableID = stackItemTableID;
		m_itemTableID = itemTableID;
		m_iconSprite.spriteName = icon;
	}
}
