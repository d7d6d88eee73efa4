namespace ServerLibrary.Packets
{
	/// <summary>
	/// The missions whose state changed.
	/// </summary>
	public class MissionStatusUpdateConfirmPacket : Packet
	{
		public MissionStatus[] UpdatedMissions;
	}
}
