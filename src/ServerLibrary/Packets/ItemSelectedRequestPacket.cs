namespace ServerLibrary.Packets
{
	/// <summary>
	/// Claims an equipment mail as the chosen item type.
	/// </summary>
	public class ItemSelectedRequestPacket : Packet
	{
		public long MailNO;
		public ItemType ItemType;
	}
}
