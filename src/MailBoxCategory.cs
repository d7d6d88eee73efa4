/// <summary>
/// Categories of mail box contents, including auction and received auction entries.
/// </summary>
public enum MailBoxCategory
{
	Presents,
	Tickets,
	Gachas,
	Auction,
	AuctionReceived
}
