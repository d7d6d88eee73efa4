namespace ServerLibrary.Packets
{
	/// <summary>
	/// Claims every mail of a category.
	/// </summary>
	public class MailItemReceiveRequestAllPacket : Packet
	{
		public MailBoxCategory MailBoxCategory { get; set; }
	}
}
