namespace ServerLibrary.Packets
{
	/// <summary>
	/// What the real-money purchase gave.
	/// </summary>
	public class IAPEndConfirm2Packet : Packet
	{
		public bool IsSuccess;
		public int _ShopTableID;
		public ShopResultProduct _ShopResultProduct;
	}
}
