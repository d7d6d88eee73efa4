namespace ServerLibrary.Packets
{
	/// <summary>
	/// Claims the next mileage reward step.
	/// </summary>
	public class MileageRewardRequestPacket : Packet
	{
	}
}
