/*
 * Carries no fields of its own, only the MessageIndex inherited from Packet.
 */
namespace ServerLibrary.Packets.Cheat
{
	public class CheatRequestPacket : Packet
	{
	}
}
