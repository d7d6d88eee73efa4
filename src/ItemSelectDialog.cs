public class ItemSelectDialog : DialogComponent
{
}
