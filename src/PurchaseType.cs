/// <summary>
/// Stored in a byte; None is the last value, 7.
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
	None
}
