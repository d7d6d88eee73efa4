namespace ServerLibrary.Packets
{
	/// <summary>
	/// The mileage after the claim; the reward arrives as mail.
	/// </summary>
	public class MileageRewardConfirmPacket : Packet
	{
		public bool IsSuccess;
		public int MileagePoint;
		public int MileageRewardStep;
		public MailBoxInfo[] MailBoxInfos;
	}
}
