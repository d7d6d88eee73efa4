namespace ServerLibrary.Packets
{
	/// <summary>
	/// One mail in the mail box.
	/// </summary>
	public class MailBoxInfo
	{
		public long MailNO;
		public MailBoxCategory MailBoxCategory;
		public MailType MailType;
		public int MailID;
		public long RemainSec;
	}
}
