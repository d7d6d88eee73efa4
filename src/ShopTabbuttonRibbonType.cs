/// <summary>
/// Ribbon shown on a shop tab button, if any.
/// </summary>
public enum ShopTabbuttonRibbonType
{
	None,
	Event,
	Hot,
	Mileage
}
