/*
 * Wraps a stack item table number; RawValue alone decides equality, hashing and text, so
 * ShopBaseDialog can look up and refresh a stack by this id.
 */
namespace ServerLibrary.Packets
{
	/// <summary>
	/// A stack item's number in the stack item table; Invalid (0) stands for none.
	/// </summary>
	public struct StackItemTableID
	{
		public static readonly StackItemTableID Invalid = new StackItemTableID(0);

		public int RawValue;

		public StackItemTableID(int rawValue)
		{
			RawValue = rawValue;
		}

		public static bool operator ==(StackItemTableID a, StackItemTableID b) { return a.RawValue == b.RawValue; }
		public static bool operator !=(StackItemTableID a, StackItemTableID b) { return a.RawValue != b.RawValue; }
		/// <summary>
		/// False for a boxed value of any other type, even an ItemTableID holding the same number.
		/// </summary>
		public override bool Equals(object obj) { return obj is StackItemTableID && ((StackItemTableID)obj).RawValue == RawValue; }
		public override int GetHashCode() { return RawValue.GetHashCode(); }
		public override string ToString() { return RawValue.ToString(); }
	}
}
