public class ItemRewardCompleteDialog : DialogComponent
{
}
