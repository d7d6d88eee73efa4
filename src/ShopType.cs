/// <summary>
/// Shop kind stored as a byte: normal, black market or guild.
/// </summary>
public enum ShopType : byte
{
	Normal,
	BlackMarket,
	Guild
}
