namespace ServerLibrary.ClientData
{
	/// <summary>
	/// An inventory tab: equipment tabs hold one ItemCategory value, the others hold stack items.
	/// </summary>
	public class ItemTab
	{
		public bool IsEquip;

		public int Category;
	}
}
