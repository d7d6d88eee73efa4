/// <summary>
/// Stack item categories; All comes last, at value six.
/// </summary>
public enum StackItemCategory
{
	Rune,
	Stone,
	Potion,
	Buff,
	Material,
	SealStone,
	All
}
