public class HelpDialog : DialogComponent
{
}
