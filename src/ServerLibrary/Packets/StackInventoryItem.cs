namespace ServerLibrary.Packets
{
	/// <summary>
	/// A stack of countable items in the player's bag.
	/// </summary>
	public class StackInventoryItem
	{
		public StackItemTableID StackItemTableID { get; set; }
		public int Count { get; set; }
	}
}
