/// <summary>
/// A class with no fields or methods; its instances hold no data.
/// </summary>
public class ItemInfo
{
}
