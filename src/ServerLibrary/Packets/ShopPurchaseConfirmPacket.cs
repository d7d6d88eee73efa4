namespace ServerLibrary.Packets
{
	/// <summary>
	/// What the shop purchase gave.
	/// </summary>
	public class ShopPurchaseConfirmPacket : Packet
	{
		public ShopResultProduct ResultProduct;
	}
}
