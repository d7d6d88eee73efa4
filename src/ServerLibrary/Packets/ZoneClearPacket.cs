namespace ServerLibrary.Packets
{
	/// <summary>
	/// Pushed by the game server when the zone is cleared; it carries no payload.
	/// </summary>
	public class ZoneClearPacket : Packet
	{
	}
}
