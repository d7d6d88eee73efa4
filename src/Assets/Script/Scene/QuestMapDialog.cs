/*
 * A dialog with no members of its own, so it only has DialogComponent's fade and depth handling.
 */
namespace Assets.Script.Scene
{
	public class QuestMapDialog : DialogComponent
	{
	}
}
