namespace ServerLibrary.Packets
{
	/// <summary>
	/// A character class; its Value (0 to 5) picks the class portraits.
	/// </summary>
	public struct ClassID
	{
		public int Value;

		public ClassID(int value)
		{
			Value = value;
		}
	}
}
