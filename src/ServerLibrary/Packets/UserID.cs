namespace ServerLibrary.Packets
{
	/// <summary>
	/// A player's account number on the game server; Invalid (0) stands for nobody.
	/// </summary>
	public struct UserID
	{
		public static readonly UserID Invalid = new UserID(0);

		public long Value;

		public UserID(long value)
		{
			Value = value;
		}

		public static bool operator ==(UserID a, UserID b) { return a.Value == b.Value; }
		public static bool operator !=(UserID a, UserID b) { return a.Value != b.Value; }
		public override bool Equals(object obj) { return obj is UserID && ((UserID)obj).Value == Value; }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value.ToString(); }
	}
}
