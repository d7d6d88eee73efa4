public class ShopDialog : DialogComponent
{
}
