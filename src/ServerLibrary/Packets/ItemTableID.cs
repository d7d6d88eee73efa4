/*
 * Wraps an item table number in a struct, so that ids compare, hash and print by RawValue alone.
 */
namespace ServerLibrary.Packets
{
	/// <summary>
	/// An item's number in the item table; Invalid (0) stands for none.
	/// </summary>
	public struct ItemTableID
	{
		public static readonly ItemTableID Invalid = new ItemTableID(0);

		public int RawValue;

		public ItemTableID(int rawValue)
		{
			RawValue = rawValue;
		}

		/// <summary>
		/// Equality and hashing use only RawValue, so two ids with the same number are one
		/// dictionary key; default(ItemTableID) also holds 0 and so equals Invalid.
		/// </summary>
		public static bool operator ==(ItemTableID a, ItemTableID b) { return a.RawValue == b.RawValue; }
		public static bool operator !=(ItemTableID a, ItemTableID b) { return a.RawValue != b.RawValue; }
		public override bool Equals(object obj) { return obj is ItemTableID && ((ItemTableID)obj).RawValue == RawValue; }
		public override int GetHashCode() { return RawValue.GetHashCode(); }
		public override string ToString() { return RawValue.ToString(); }
	}
}
