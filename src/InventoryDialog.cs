public class InventoryDialog : DialogComponent
{
}
