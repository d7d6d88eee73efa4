/*
 * Declares ResultCameraAnimation as a class with an empty body.
 */
namespace Assets.Script.Engine
{
	public class ResultCameraAnimation
	{
	}
}
