namespace ServerLibrary.Packets
{
	/// <summary>
	/// The item the equipment mail gave.
	/// </summary>
	public class ItemSelectedConfirmPacket : Packet
	{
		public bool IsSuccess;
		public InventoryItem InventoryItem;
	}
}
