/// <summary>
/// The result dialog for several items: one line each.
/// </summary>
public class ItemMultiBuyResultDialog : ItemBuyResultDialog
{
}
