namespace ServerLibrary.Packets
{
	/// <summary>
	/// An amount of gems.
	/// </summary>
	public struct Gem
	{
		public long RawValue;

		public Gem(long rawValue)
		{
			RawValue = rawValue;
		}
	}
}
