using ServerLibrary.Packets.LoginServer;

/// <summary>
/// A shop item as the shop screens hold it.
/// </summary>
public class WrapShopItemInfo
{
	public ShopItemInfo Info;
}
