namespace ServerLibrary.Packets
{
	public class FriendInfo
	{
		public UserID UserID { get; set; }
	}
}
