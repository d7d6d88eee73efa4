namespace ServerLibrary.Packets
{
	/// <summary>
	/// The game server's answer to the login: what the player starts with.
	/// </summary>
	public class AuthorizeConfirmPacket : Packet
	{
		/// <summary>
		/// One purchase-attendance reward line.
		/// </summary>
		public class AttendInfo
		{
		}
	}
}
