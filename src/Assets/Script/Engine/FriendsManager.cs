using System;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The player's friend lists.
	/// </summary>
	public class FriendsManager
	{
		public void Add(FriendListType type, WarppedFriendInfo info)
		{
			throw new NotImplementedException();
		}

		public void Remove(FriendListType type, WarppedFriendInfo info)
		{
			throw new NotImplementedException();
		}
	}
}
