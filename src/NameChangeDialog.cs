public class NameChangeDialog : DialogComponent
{
}
