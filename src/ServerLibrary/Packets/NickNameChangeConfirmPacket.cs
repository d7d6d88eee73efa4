namespace ServerLibrary.Packets
{
	/// <summary>
	/// The claimed name-change mail and the character's name after it.
	/// </summary>
	public class NickNameChangeConfirmPacket : Packet
	{
		public MailTransitionResult Result;
		public long MailNO;
		public string NickName;
	}
}
