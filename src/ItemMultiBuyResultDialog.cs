public class ItemMultiBuyResultDialog : DialogComponent
{
}
