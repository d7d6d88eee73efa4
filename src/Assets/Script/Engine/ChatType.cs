/*
 * Five chat kinds numbered 0 to 4; All, at 0, is default.
 */
namespace Assets.Script.Engine
{
	public enum ChatType
	{
		All,
		Combat,
		Whisper,
		Guild,
		Village
	}
}
