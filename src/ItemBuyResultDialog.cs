public class ItemBuyResultDialog : DialogComponent
{
}
