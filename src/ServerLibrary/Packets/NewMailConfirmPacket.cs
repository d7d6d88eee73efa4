namespace ServerLibrary.Packets
{
	/// <summary>
	/// The mail box's mail.
	/// </summary>
	public class NewMailConfirmPacket : Packet
	{
		public bool IsSuccess;
		public MailBoxInfo[] MailBoxInfos;
		public AuthorizeConfirmPacket.AttendInfo[] PurchaseAttendInfos;
	}
}
