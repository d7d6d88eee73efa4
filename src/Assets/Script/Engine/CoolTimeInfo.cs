/*
 * Declares CoolTimeInfo as a class that has no members.
 */
namespace Assets.Script.Engine
{
	public class CoolTimeInfo
	{
	}
}
