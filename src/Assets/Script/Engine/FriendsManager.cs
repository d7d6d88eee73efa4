/*
 * Keeps friend entries in one list per list type, made on that type's first Add.
 */
using System.Collections.Generic;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The player's friend lists.
	/// </summary>
	public class FriendsManager
	{
		public readonly Dictionary<FriendListType, List<WarppedFriendInfo>> Lists = new Dictionary<FriendListType, List<WarppedFriendInfo>>();

		public void Add(FriendListType type, WarppedFriendInfo info)
		{
			if (!Lists.ContainsKey(type))
				Lists[type] = new List<WarppedFriendInfo>();
			Lists[type].Add(info);
		}

		/// <summary>
		/// Skips a type without a list; List.Remove drops only the first equal entry.
		/// </summary>
		public void Remove(FriendListType type, WarppedFriendInfo info)
		{
			if (Lists.ContainsKey(type))
				Lists[type].Remove(info);
		}
	}
}
