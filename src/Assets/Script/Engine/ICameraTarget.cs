/*
 * An interface with no members, so implementing it requires no code.
 */
namespace Assets.Script.Engine
{
	public interface ICameraTarget
	{
	}
}
