/// <summary>
/// Part slots stored as sbyte, 0 to 5; COUNT is 6, the number of slots, and None is 7.
/// </summary>
public enum PartsIndex : sbyte
{
	Helmet,
	Armor,
	Glove,
	Boots,
	Weapon,
	Cloak,
	COUNT,
	None
}
