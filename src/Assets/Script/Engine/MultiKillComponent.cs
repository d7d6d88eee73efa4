/*
 * MultiKillComponent is declared here as a class with no members.
 */
namespace Assets.Script.Engine
{
	public class MultiKillComponent
	{
	}
}
