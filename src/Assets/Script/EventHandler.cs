/*
 * Declares an empty class that, inside Assets.Script, takes the name EventHandler before System's.
 */
namespace Assets.Script
{
	public class EventHandler
	{
	}
}
