namespace ServerLibrary.Packets
{
	/// <summary>
	/// Asks for the missions whose state changed.
	/// </summary>
	public class MissionStatusUpdateRequestPacket : Packet
	{
	}
}
