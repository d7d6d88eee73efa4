// Stand-in for the game server: the player's state it keeps and answers from. A test or the
// example seeds it; the handlers read and change it. Each area's handler file adds to its class
// (they are partial) what its requests need.
using System.Collections.Generic;
using ServerLibrary.Packets;
using ServerLibrary.Packets.LoginServer;

public partial class GameServer
{
	public readonly ServerWallet Wallet = new ServerWallet();
	public readonly ServerInventory Inventory = new ServerInventory();
	public readonly ServerMail Mail = new ServerMail();
	public readonly ServerShop Shop = new ServerShop();
	public readonly ServerMileage Mileage = new ServerMileage();
	public readonly ServerFriends Friends = new ServerFriends();
	public readonly ServerMissions Missions = new ServerMissions();
}

public partial class ServerWallet
{
	public Gold Gold;
	public Gem Gem;
	public int HonorPoint;
	public int Akkad;
}

public partial class ServerInventory
{
	public readonly List<InventoryItem> Items = new List<InventoryItem>();
	public readonly List<StackInventoryItem> StackItems = new List<StackInventoryItem>();
}

public partial class ServerMail
{
	private const long MailKeepSec = 30 * 24 * 3600;

	public readonly List<MailBoxInfo> Mails = new List<MailBoxInfo>();

	/// <summary>
	/// Puts a new mail in the present box, kept for 30 days, numbered after the mail already there.
	/// </summary>
	public MailBoxInfo Send(MailType type, int mailID)
	{
		long mailNO = 1;
		foreach (MailBoxInfo mail in Mails)
			mailNO = System.Math.Max(mailNO, mail.MailNO + 1);

		MailBoxInfo sent = new MailBoxInfo { MailNO = mailNO, MailBoxCategory = MailBoxCategory.Presents, MailType = type, MailID = mailID, RemainSec = MailKeepSec };
		Mails.Add(sent);
		return sent;
	}
}

public partial class ServerShop
{
	public readonly List<ShopItemInfo> Items = new List<ShopItemInfo>();
}

public partial class ServerMileage
{
	public int Point;
	public int RewardStep;
}

/// <summary>
/// Each mission's progress by mission id.
/// </summary>
public partial class ServerMissions
{
	public readonly Dictionary<int, int> Progress = new Dictionary<int, int>();
}
