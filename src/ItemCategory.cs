/*
 * Bit flags; Gear 3 is WeaponGear|DefenceGear, and Equip and All, both 31, cover all five single
 * bits.
 */
using System;

[Flags]
public enum ItemCategory
{
	WeaponGear = 1,
	DefenceGear = 2,
	Accessory = 4,
	Costume = 8,
	Pet = 16,
	HeirEquip = 17,
	GuardianEquip = 18,
	Gear = 3,
	Equip = 31,
	All = 31
}
