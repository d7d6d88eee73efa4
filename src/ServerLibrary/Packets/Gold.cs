namespace ServerLibrary.Packets
{
	/// <summary>
	/// An amount of gold.
	/// </summary>
	public struct Gold
	{
		public long RawValue;

		public Gold(long rawValue)
		{
			RawValue = rawValue;
		}
	}
}
