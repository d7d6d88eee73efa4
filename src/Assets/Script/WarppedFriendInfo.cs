using ServerLibrary.Packets;

namespace Assets.Script
{
	/// <summary>
	/// A friend as the friend lists keep it; two are the same friend when their user ids match.
	/// </summary>
	public class WarppedFriendInfo
	{
		public readonly FriendInfo Info;

		public WarppedFriendInfo(FriendInfo info)
		{
			Info = info;
		}

		public override bool Equals(object obj)
		{
			WarppedFriendInfo other = obj as WarppedFriendInfo;
			return other != null && other.Info.UserID == Info.UserID;
		}

		public override int GetHashCode()
		{
			return Info.UserID.GetHashCode();
		}
	}
}
