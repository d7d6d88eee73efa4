/// <summary>
/// Kinds of produced goods: legend equipment, potions, materials or guardian equipment.
/// </summary>
public enum ProducedType
{
	Legend_Equip,
	Potion,
	Material,
	Guardian_Equip
}
