namespace ServerLibrary.Packets
{
	/// <summary>
	/// Buys a shop item with gold, gems or another in-game currency.
	/// </summary>
	public class ShopPurchaseRequestPacket : Packet
	{
		public int ShopTableID;
		public bool IsEventGoods;

		public ShopPurchaseRequestPacket(int shopTableID)
		{
			ShopTableID = shopTableID;
		}
	}
}
