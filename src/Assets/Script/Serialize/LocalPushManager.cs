using UnityEngine;

namespace Assets.Script.Serialize
{
	/// <summary>
	/// The player's local notification options: one bit per LocalPushType, saved through PlayerPrefs.
	/// A new install has every option of the settings screen on.
	/// </summary>
	public class LocalPushManager
	{
		private const string OptionKey = "LocalPushOption";

		public static readonly LocalPushManager Instance = new LocalPushManager();

		public bool IsEnableLocalPushOption(LocalPushType type)
		{
			return (PlayerPrefs.GetInt(OptionKey, (int)LocalPushType.Setting) & (int)type) == (int)type;
		}

		public void SetLocalPushOption(LocalPushType type, bool enable)
		{
			int options = PlayerPrefs.GetInt(OptionKey, (int)LocalPushType.Setting);
			PlayerPrefs.SetInt(OptionKey, enable ? options | (int)type : options & ~(int)type);
		}
	}
}
