namespace ServerLibrary.Packets
{
	/// <summary>
	/// The key that opens the auction house's page.
	/// </summary>
	public class EnterAuctionConfirmPacket : Packet
	{
		public string AuthKey;
	}
}
