/*
 * Declares one class with no members, so it holds no state or behaviour.
 */
namespace Assets.Script.Engine
{
	public class UserControlHalt
	{
	}
}
