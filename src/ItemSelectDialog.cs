using System;
using Assets.Script.Common;
using Assets.Script.Engine;
using ServerLibrary.Packets;
using UnityEngine;

/// <summary>
/// Claims a jewellery mail as the jewel it shows: the accessory type at the index of
/// AccessoriesSelectTable's types, at the grade. The confirm button (OnButtonClick) sends the choice;
/// when the server gives the jewel it goes to the bag and the mail number is handed back. The dialog
/// closes when the reply has come.
/// </summary>
public class ItemSelectDialog : DialogComponent
{
	public UILabel m_itemLabel;

	private int m_mailNo;
	private ItemType m_itemType;
	private Action<long> m_onComplete;

	public void SetData(int mailNo, int index, GradeType grade, Action<long> onComplete)
	{
		m_mailNo = mailNo;
		m_itemType = AccessoriesSelectTable.AccessoryTypes[index];
		m_onComplete = onComplete;
		string itemName = UIStringDatas.GetStringData(UIStringDatas.MakeUIStringDataID(m_itemType.ToString()));
		m_itemLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.ChoiceItemLabel, itemName, grade);
	}

	public void OnButtonClick(GameObject target)
	{
		ItemSelectedRequestPacket packet = new ItemSelectedRequestPacket();
		packet.MailNO = m_mailNo;
		packet.ItemType = m_itemType;
		PacketBoomerangForGameServer<ItemSelectedRequestPacket, ItemSelectedConfirmPacket> task = new PacketBoomerangForGameServer<ItemSelectedRequestPacket, ItemSelectedConfirmPacket>(packet);
		StartCoroutine(task.Go(this, OnItemSelected, true, null));
	}

	private void OnItemSelected(ItemSelectedConfirmPacket packet)
	{
		if (packet.IsSuccess)
		{
			Engine.Instance.InventoryManager.AddOrAppendItem(packet.InventoryItem, false, false);
			m_onComplete(m_mailNo);
		}
		Close();
	}
}
