namespace ServerLibrary.Packets
{
	/// <summary>
	/// Ends the real-money purchase once the store has answered.
	/// </summary>
	public class IAPEndRequest2Packet : Packet
	{
	}
}
