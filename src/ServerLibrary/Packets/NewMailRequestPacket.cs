namespace ServerLibrary.Packets
{
	/// <summary>
	/// Asks for the mail box's mail.
	/// </summary>
	public class NewMailRequestPacket : Packet
	{
	}
}
