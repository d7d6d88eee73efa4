/// <summary>
/// Variant of the top goods bar: normal, guild or Akkad.
/// </summary>
public enum TopGoodsBarType
{
	NormalType,
	GuildType,
	AkkadType
}
