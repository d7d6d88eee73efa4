/// <summary>
/// Attack speed class of an item, with None as the zero default.
/// </summary>
public enum ItemAttackSpeed
{
	None,
	Normal,
	Fast,
	Slow
}
