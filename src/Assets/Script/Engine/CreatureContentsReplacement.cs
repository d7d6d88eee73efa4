/*
 * An empty class; CreatureScript keeps one as its default replacement.
 */
namespace Assets.Script.Engine
{
	public class CreatureContentsReplacement
	{
	}
}
