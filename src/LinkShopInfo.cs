/// <summary>
/// A shop that other screens link to.
/// </summary>
public class LinkShopInfo
{
	public enum ShopLinkType
	{
		Mileage
	}
}
