namespace ServerLibrary.Packets
{
	/// <summary>
	/// Starts a real-money purchase of a shop item.
	/// </summary>
	public class IAPStartRequestPacket : Packet
	{
		public int ShopTableID;
		public bool IsEventGoods;

		public IAPStartRequestPacket(int shopTableID)
		{
			ShopTableID = shopTableID;
		}
	}
}
