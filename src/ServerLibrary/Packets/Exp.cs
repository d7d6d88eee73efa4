namespace ServerLibrary.Packets
{
	/// <summary>
	/// An amount of experience.
	/// </summary>
	public struct Exp
	{
		public long RawValue;

		public Exp(long rawValue)
		{
			RawValue = rawValue;
		}
	}
}
