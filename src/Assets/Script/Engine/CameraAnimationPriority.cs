/*
 * An enum naming no members; default(CameraAnimationPriority) is plain zero.
 */
namespace Assets.Script.Engine
{
	public enum CameraAnimationPriority
	{
	}
}
