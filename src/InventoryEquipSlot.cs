using System;
using ServerLibrary.Packets;
using UnityEngine;

/// <summary>
/// An item slot: a stack item, an item or a named icon; a click runs the action given with it.
/// </summary>
public class InventoryEquipSlot : MonoBehaviour
{
	public UISprite m_iconSprite;
	public UILabel m_countLabel;

	public StackItemTableID m_stackItemTableID;
	public ItemTableID m_itemTableID;

	private Action m_onClick;

	/// <summary>
	/// The count shows only when showCount is set.
	/// </summary>
	public void SetData(StackItemTableID stackItemTableID, Action onClick, bool showCount, int count)
	{
		Show(stackItemTableID, ItemTableID.Invalid, null, onClick);
		m_countLabel.gameObject.SetActive(showCount);
		m_countLabel.text = count.ToString();
	}

	public void SetData(ItemTableID itemTableID, Action onClick)
	{
		Show(StackItemTableID.Invalid, itemTableID, null, onClick);
	}

	public void SetData(string icon)
	{
		Show(StackItemTableID.Invalid, ItemTableID.Invalid, icon, null);
	}

	private void Show(StackItemTableID stackItemTableID, ItemTableID itemTableID, string icon, Action onClick)
	{
		m_stackItemTableID = stackItemTableID;
		m_itemTableID = itemTableID;
		m_iconSprite.spriteName = icon;
		m_countLabel.gameObject.SetActive(false);
		m_onClick = onClick;
	}

	private void OnClick()
	{
		if (m_onClick != null)
			m_onClick();
	}
}
