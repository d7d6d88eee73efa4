namespace ServerLibrary.Packets
{
	/// <summary>
	/// Claims a name-change mail as the character's new name.
	/// </summary>
	public class NickNameChangeRequestPacket : Packet
	{
		public long MailNO;
		public string NickName;
	}
}
