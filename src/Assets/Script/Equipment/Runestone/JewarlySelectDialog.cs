namespace Assets.Script.Equipment.Runestone
{
	public class JewarlySelectDialog : DialogComponent
	{
	}
}
