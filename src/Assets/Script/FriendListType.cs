/*
 * Names four friend lists, numbered 0 to 3 in the order declared.
 */
namespace Assets.Script
{
	public enum FriendListType
	{
		FriendList,
		InvitedFriendList,
		RandomList,
		RequestFriendList
	}
}
