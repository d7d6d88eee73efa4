using System;

namespace Assets.Script.Serialize
{
	/// <summary>
	/// The player's local notification options.
	/// </summary>
	public class LocalPushManager
	{
		public static LocalPushManager Instance { get { throw new NotImplementedException(); } }

		public bool IsEnableLocalPushOption(LocalPushType type)
		{
			throw new NotImplementedException();
		}

		public void SetLocalPushOption(LocalPushType type, bool enable)
		{
			throw new NotImplementedException();
		}
	}
}
