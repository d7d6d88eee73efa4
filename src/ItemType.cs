/// <summary>
/// Item type codes spaced by hundreds: gear 100 to 600, accessories 3100 to 3400, costumes 4100 to
/// 4300, pet 5100, team 6100 and 6200.
/// </summary>
public enum ItemType
{
	Helmet = 100,
	Armor = 200,
	Glove = 300,
	Boots = 400,
	Cloak = 500,
	Weapon = 600,
	Ring = 3100,
	Necklace = 3200,
	Belt = 3300,
	Bracelet = 3400,
	CostumeWeapon = 4100,
	CostumeArmor = 4200,
	CostumeUnderwear = 4300,
	Pet = 5100,
	TeamCostume = 6100,
	TeamWeapon = 6200,
	All = 99999
}
