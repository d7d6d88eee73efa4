namespace ServerLibrary.Packets
{
	/// <summary>
	/// What a purchase gave the player.
	/// </summary>
	public class ShopResultProduct
	{
		public Gold RewardGold;
		public Gem RewardGem;
		public int RewardHonorPoint;
		public int RewardTicketCount;
		public MailBoxInfo[] MailBoxInfos;
		public InventoryItem[] InventoryItems;
		public StackInventoryItem[] StackInventoryItems;
		public AuthorizeConfirmPacket.AttendInfo[] PurchaseAttendInfos;
	}
}
