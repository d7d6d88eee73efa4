namespace ServerLibrary.Packets
{
	/// <summary>
	/// The claimed mail and the player's totals after it.
	/// </summary>
	public class MailItemReceiveConfirmPacket : Packet
	{
		public MailTransitionResult Result;
		public long MailNO;
		public Gold Gold;
		public Gem Gem;
		public int HonorPoint;
		public int Akkad;
		public int TicketCount;
		public long RemainTime;
		public InventoryItem[] InventoryItem;
		public StackInventoryItem[] StackInventoryItem;
	}
}
