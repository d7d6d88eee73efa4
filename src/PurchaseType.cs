/// <summary>
/// Stored in a byte; None is 7 and MailItem, for items claimed from the mail box, is 8.
/// </summary>
public enum PurchaseType : byte
{
	Gold,
	Gem,
	Cash,
	HonorPoint,
	Free,
	GuildPoint,
	Akkad,
	None,
	MailItem
}
