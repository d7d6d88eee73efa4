namespace ServerLibrary.Packets
{
	/// <summary>
	/// The number the game server gives an object in a zone.
	/// </summary>
	public struct NetID
	{
		public int Value;

		public NetID(int value)
		{
			Value = value;
		}

		public static bool operator ==(NetID a, NetID b) { return a.Value == b.Value; }
		public static bool operator !=(NetID a, NetID b) { return a.Value != b.Value; }
		public override bool Equals(object obj) { return obj is NetID && ((NetID)obj).Value == Value; }
		public override int GetHashCode() { return Value; }
	}
}
