/*
 * An enum with no named members; its default value is zero.
 */
namespace Assets.Script.Engine
{
	public enum AudioListenerType
	{
	}
}
