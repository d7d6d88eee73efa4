namespace ServerLibrary.Packets
{
	/// <summary>
	/// Asks to enter the auction house.
	/// </summary>
	public class EnterAuctionRequestPacket : Packet
	{
	}
}
