/*
 * A friend's account number and name, as FriendInviteConfirmPacket returns the invited player.
 */
namespace ServerLibrary.Packets
{
	public class FriendInfo
	{
		public UserID UserID { get; set; }
		public string UserName { get; set; }
	}
}
