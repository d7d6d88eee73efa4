namespace ServerLibrary.Packets
{
	/// <summary>
	/// Claims one mail.
	/// </summary>
	public class MailItemReceiveRequestPacket : Packet
	{
		public long MailNO;
	}
}
