/*
 * Three groggy kinds numbered 0 to 2; Groggy, at 0, is default.
 */
namespace Assets.Script.Engine
{
	public enum GroggyType
	{
		Groggy,
		GroggyDown,
		GroggyRidable
	}
}
