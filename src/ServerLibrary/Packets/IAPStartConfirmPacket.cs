namespace ServerLibrary.Packets
{
	/// <summary>
	/// The game server's leave to go to the store.
	/// </summary>
	public class IAPStartConfirmPacket : Packet
	{
	}
}
