namespace ServerLibrary.Packets
{
	/// <summary>
	/// What every packet carries.
	/// </summary>
	public abstract class Packet : IPacket
	{
		public int MessageIndex { get; set; }
	}
}
