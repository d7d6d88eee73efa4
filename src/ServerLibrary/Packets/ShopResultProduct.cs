namespace ServerLibrary.Packets
{
	/// <summary>
	/// What a purchase gave the player, and the player's purse and mileage after it.
	/// </summary>
	public class ShopResultProduct
	{
		public Gold Gold;
		public Gem Gem;
		public int MileagePoint;
		public int MileageRewardStep;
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
