public class SelectedItemInfo
{
}
