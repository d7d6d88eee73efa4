// Stand-in for the game server: the shop's purchases. A shop purchase is paid from the wallet and
// gives the product and its mileage; the reply carries the wallet and the mileage after it. A
// real-money purchase gives it only where the TelraNix billing stand-in recorded a paid order of its
// product since the purchase started; otherwise the end fails.
using System;
using Caltevia.OpenID.Unity;
using ServerLibrary;
using ServerLibrary.Packets;
using ServerLibrary.Packets.LoginServer;

public partial class ServerShop
{
	/// <summary>
	/// The real-money purchase started and not ended yet, and the store's order count at its start.
	/// </summary>
	public ShopItemInfo IAPItem;
	public int IAPOrderCount;
}

public partial class GameServer
{
	/// <summary>
	/// The MessageIndex of a refused purchase.
	/// </summary>
	public const int ErrorNotOnSale = 1;
	public const int ErrorNotEnoughMoney = 2;
	public const int ErrorNotPaid = 3;

	private IPacket Handle(ShopPurchaseRequestPacket request)
	{
		ShopPurchaseConfirmPacket reply = new ShopPurchaseConfirmPacket();
		ShopItemInfo item = Shop.Items.Find(i => i.ShopTableID == request.ShopTableID && i.PurchaseType != PurchaseType.Cash);
		if (item == null)
			reply.MessageIndex = ErrorNotOnSale;
		else if (!Pay(item.PurchaseType, item.Price))
			reply.MessageIndex = ErrorNotEnoughMoney;
		else
			reply.ResultProduct = Give(item);
		return reply;
	}

	private IPacket Handle(IAPStartRequestPacket request)
	{
		IAPStartConfirmPacket reply = new IAPStartConfirmPacket();
		Shop.IAPItem = Shop.Items.Find(i => i.ShopTableID == request.ShopTableID && i.PurchaseType == PurchaseType.Cash);
		Shop.IAPOrderCount = TelraNixSdk.Orders.Count;
		if (Shop.IAPItem == null)
			reply.MessageIndex = ErrorNotOnSale;
		return reply;
	}

	private IPacket Handle(IAPEndRequest2Packet request)
	{
		IAPEndConfirm2Packet reply = new IAPEndConfirm2Packet();
		ShopItemInfo item = Shop.IAPItem;
		Shop.IAPItem = null;
		if (item == null || TelraNixSdk.Orders.FindIndex(Shop.IAPOrderCount, o => o.Paid && o.ProductId == item.GetProductID()) < 0)
		{
			reply.MessageIndex = ErrorNotPaid;
			return reply;
		}

		reply.IsSuccess = true;
		reply._ShopTableID = item.ShopTableID;
		reply._ShopResultProduct = Give(item);
		return reply;
	}

	private bool Pay(PurchaseType purchaseType, int price)
	{
		switch (purchaseType)
		{
			case PurchaseType.Free:
				return true;
			case PurchaseType.Gold:
				if (Wallet.Gold.RawValue < price)
					return false;
				Wallet.Gold.RawValue -= price;
				return true;
			case PurchaseType.Gem:
				if (Wallet.Gem.RawValue < price)
					return false;
				Wallet.Gem.RawValue -= price;
				return true;
		}
		return false;
	}

	/// <summary>
	/// The product into the wallet and the bag: a gold or gem product's PackageItemID is its amount;
	/// a package gives its gold and gems, and its items into the bag, or for a common package into
	/// one mail whose MailID names the package.
	/// </summary>
	private ShopResultProduct Give(ShopItemInfo item)
	{
		ShopResultProduct product = new ShopResultProduct
		{
			MailBoxInfos = new MailBoxInfo[0],
			InventoryItems = new InventoryItem[0],
			StackInventoryItems = new StackInventoryItem[0],
			PurchaseAttendInfos = new AuthorizeConfirmPacket.AttendInfo[0],
		};

		PackageItemTable.PackageItemInfo package = null;
		switch (item.ProductType)
		{
			case ProductType.Gold:
				product.RewardGold = new Gold(item.PackageItemID);
				break;
			case ProductType.Gem:
				product.RewardGem = new Gem(item.PackageItemID);
				break;
			case ProductType.PackageItem:
			case ProductType.PackageCommon:
				package = PackageItemTable.Get(item.PackageItemID);
				break;
			case ProductType.LevelPackageItem:
				package = LevelPackageItemTable.Get(item.PackageItemID);
				break;
		}

		if (package != null)
		{
			product.RewardGold = new Gold(package.Gold);
			product.RewardGem = new Gem(package.Gem);
			InventoryItem[] items = Array.ConvertAll(package.ItemTableIDs, id => new InventoryItem { ItemTableID = new ItemTableID(id) });
			if (item.ProductType == ProductType.PackageCommon)
			{
				MailBoxInfo mail = Mail.Send(MailType.Normal, item.PackageItemID);
				Mail.Contents[mail.MailNO] = new ServerMailContents { Items = items };
				product.MailBoxInfos = new[] { mail };
			}
			else
			{
				product.InventoryItems = items;
				Inventory.Items.AddRange(items);
			}
		}

		Wallet.Gold.RawValue += product.RewardGold.RawValue;
		Wallet.Gem.RawValue += product.RewardGem.RawValue;
		Mileage.Point += item.AddMileage;
		product.Gold = Wallet.Gold;
		product.Gem = Wallet.Gem;
		product.MileagePoint = Mileage.Point;
		product.MileageRewardStep = Mileage.RewardStep;
		return product;
	}
}
