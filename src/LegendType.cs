/// <summary>
/// Element of a legend item, with None as zero.
/// </summary>
public enum LegendType
{
	None,
	fire,
	ice,
	poision,
	lightining
}
