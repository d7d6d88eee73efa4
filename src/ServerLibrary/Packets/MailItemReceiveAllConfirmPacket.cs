namespace ServerLibrary.Packets
{
	/// <summary>
	/// The player's totals after claiming a category.
	/// </summary>
	public class MailItemReceiveAllConfirmPacket : Packet
	{
		public bool IsSuccess;
		public Gold Gold;
		public Gem Gem;
		public int HonorPoint;
		public int Akkad;
		public int TicketCount;
		public long RemainTime;
	}
}
