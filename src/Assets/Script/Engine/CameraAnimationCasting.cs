/*
 * Has one member, BOTH, which is zero and so the default.
 */
namespace Assets.Script.Engine
{
	public enum CameraAnimationCasting
	{
		BOTH
	}
}
