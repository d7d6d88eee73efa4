/*
 * Declares Handle as a class whose body holds no members.
 */
namespace Assets.Script.Engine
{
	public class Handle
	{
	}
}
