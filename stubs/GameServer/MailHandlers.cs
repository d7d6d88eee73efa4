// Stand-in for the game server: the mail box. The mail is ServerMail's; what a mail holds is its
// entry in Contents, if any. A claim removes the mail, moves what it holds into the wallet and the
// bag, and replies with the player's new totals; claiming mail that is not there fails. A
// name-change mail's claim gives the player's character the name sent.
using System;
using System.Collections.Generic;
using ServerLibrary;
using ServerLibrary.Packets;

public class ServerMailContents
{
	public Gold Gold;
	public Gem Gem;
	public int HonorPoint;
	public int Akkad;
	public int TicketCount;
	public InventoryItem[] Items = new InventoryItem[0];
	public StackInventoryItem[] StackItems = new StackInventoryItem[0];
}

public partial class ServerMail
{
	/// <summary>
	/// What each mail holds, by mail number.
	/// </summary>
	public readonly Dictionary<long, ServerMailContents> Contents = new Dictionary<long, ServerMailContents>();
}

public partial class ServerWallet
{
	/// <summary>
	/// The PVE tickets, and the seconds until the next one comes.
	/// </summary>
	public int TicketCount;
	public long TicketRemainSec;
}

public partial class GameServer
{
	/// <summary>
	/// The name of the player's character.
	/// </summary>
	public string CreatureName;

	private IPacket Handle(NewMailRequestPacket request)
	{
		NewMailConfirmPacket reply = new NewMailConfirmPacket();
		reply.IsSuccess = true;
		reply.MailBoxInfos = Mail.Mails.ToArray();
		reply.PurchaseAttendInfos = new AuthorizeConfirmPacket.AttendInfo[0];
		return reply;
	}

	/// <summary>
	/// The items and the new totals of the stacks the mail gave; a TicketCount of -1 when it gave
	/// no tickets.
	/// </summary>
	private IPacket Handle(MailItemReceiveRequestPacket request)
	{
		MailItemReceiveConfirmPacket reply = new MailItemReceiveConfirmPacket();
		reply.MailNO = request.MailNO;
		MailBoxInfo mail = Mail.Mails.Find(m => m.MailNO == request.MailNO);
		if (mail == null)
		{
			reply.Result = MailTransitionResult.RESULT_NOT_FOUND_MAIL;
			return reply;
		}

		ServerMailContents contents = Claim(mail);
		reply.InventoryItem = contents.Items;
		reply.StackInventoryItem = Array.ConvertAll(contents.StackItems, s => Inventory.StackItems.Find(i => i.StackItemTableID == s.StackItemTableID));
		Totals(out reply.Gold, out reply.Gem, out reply.HonorPoint, out reply.Akkad, out reply.TicketCount, out reply.RemainTime);
		if (contents.TicketCount <= 0)
			reply.TicketCount = -1;
		return reply;
	}

	/// <summary>
	/// Claims every mail of the category; fails when it holds none.
	/// </summary>
	private IPacket Handle(MailItemReceiveRequestAllPacket request)
	{
		MailItemReceiveAllConfirmPacket reply = new MailItemReceiveAllConfirmPacket();
		List<MailBoxInfo> mails = Mail.Mails.FindAll(m => m.MailBoxCategory == request.MailBoxCategory);
		foreach (MailBoxInfo mail in mails)
			Claim(mail);
		reply.IsSuccess = mails.Count > 0;
		Totals(out reply.Gold, out reply.Gem, out reply.HonorPoint, out reply.Akkad, out reply.TicketCount, out reply.RemainTime);
		return reply;
	}

	/// <summary>
	/// Claims a jewellery or equipment mail as the item of the chosen type: its ItemTableID is the
	/// type's number plus the mail's MailID.
	/// </summary>
	private IPacket Handle(ItemSelectedRequestPacket request)
	{
		ItemSelectedConfirmPacket reply = new ItemSelectedConfirmPacket();
		MailBoxInfo mail = Mail.Mails.Find(m => m.MailNO == request.MailNO && (m.MailType == MailType.JewerlySelection || m.MailType == MailType.SelectedItem));
		if (mail == null)
			return reply;

		Mail.Mails.Remove(mail);
		reply.IsSuccess = true;
		reply.InventoryItem = new InventoryItem { ItemTableID = new ItemTableID((int)request.ItemType + mail.MailID) };
		Inventory.Items.Add(reply.InventoryItem);
		return reply;
	}

	private IPacket Handle(NickNameChangeRequestPacket request)
	{
		NickNameChangeConfirmPacket reply = new NickNameChangeConfirmPacket();
		reply.MailNO = request.MailNO;
		MailBoxInfo mail = Mail.Mails.Find(m => m.MailNO == request.MailNO && m.MailType == MailType.NickNameChange);
		if (mail == null)
		{
			reply.Result = MailTransitionResult.RESULT_NOT_FOUND_MAIL;
			return reply;
		}

		Mail.Mails.Remove(mail);
		CreatureName = request.NickName;
		reply.NickName = CreatureName;
		return reply;
	}

	private ServerMailContents Claim(MailBoxInfo mail)
	{
		Mail.Mails.Remove(mail);
		ServerMailContents contents;
		if (!Mail.Contents.Remove(mail.MailNO, out contents))
			contents = new ServerMailContents();

		Wallet.Gold.RawValue += contents.Gold.RawValue;
		Wallet.Gem.RawValue += contents.Gem.RawValue;
		Wallet.HonorPoint += contents.HonorPoint;
		Wallet.Akkad += contents.Akkad;
		Wallet.TicketCount += contents.TicketCount;
		Inventory.Items.AddRange(contents.Items);
		foreach (StackInventoryItem stack in contents.StackItems)
		{
			StackInventoryItem owned = Inventory.StackItems.Find(i => i.StackItemTableID == stack.StackItemTableID);
			if (owned == null)
				Inventory.StackItems.Add(owned = new StackInventoryItem { StackItemTableID = stack.StackItemTableID });
			owned.Count += stack.Count;
		}
		return contents;
	}

	/// <summary>
	/// The player's totals, as the claim replies carry them.
	/// </summary>
	private void Totals(out Gold gold, out Gem gem, out int honorPoint, out int akkad, out int ticketCount, out long remainTime)
	{
		gold = Wallet.Gold;
		gem = Wallet.Gem;
		honorPoint = Wallet.HonorPoint;
		akkad = Wallet.Akkad;
		ticketCount = Wallet.TicketCount;
		remainTime = Wallet.TicketRemainSec;
	}
}
