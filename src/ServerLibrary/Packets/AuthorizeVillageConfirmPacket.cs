/*
 * A packet with no fields beyond the MessageIndex that Packet gives.
 */
namespace ServerLibrary.Packets
{
	public class AuthorizeVillageConfirmPacket : Packet
	{
	}
}
