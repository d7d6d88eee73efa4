namespace ServerLibrary.Packets
{
	/// <summary>
	/// One equipment item in the player's bag.
	/// </summary>
	public class InventoryItem
	{
		public ItemTableID ItemTableID;
	}
}
