/*
 * Declares BuffTable as a class that holds no members at all.
 */
namespace Assets.Script.Engine
{
	public class BuffTable
	{
	}
}
