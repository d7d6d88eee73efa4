namespace ServerLibrary.Packets
{
	/// <summary>
	/// Sends a friend invitation.
	/// </summary>
	public class FriendInviteRequestPacket : Packet
	{
		public UserID InviteUserID;
	}
}
