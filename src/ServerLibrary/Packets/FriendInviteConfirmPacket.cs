namespace ServerLibrary.Packets
{
	/// <summary>
	/// The invited player.
	/// </summary>
	public class FriendInviteConfirmPacket : Packet
	{
		public FriendInfo FriendInfo;
	}
}
