namespace ServerLibrary.Packets
{
	/// <summary>
	/// The login server's answer.
	/// </summary>
	public class LoginConfirmPacket : Packet
	{
		public enum ServerTypeEnum
		{
			Live,
			IosReview
		}
	}
}
