/*
 * Wraps a map table number so that MapIDs compare, hash and print by RawValue;
 * SelectDungeonAction.OnProofTower builds one from a plain int for CreateRoomDialog.
 */
namespace ServerLibrary.Packets
{
	/// <summary>
	/// A map's number in the map table.
	/// </summary>
	public struct MapID
	{
		/// <summary>
		/// Equal to default(MapID), since both hold 0.
		/// </summary>
		public static readonly MapID Invalid = new MapID(0);

		public int RawValue;

		public MapID(int rawValue)
		{
			RawValue = rawValue;
		}

		public static bool operator ==(MapID a, MapID b) { return a.RawValue == b.RawValue; }
		public static bool operator !=(MapID a, MapID b) { return a.RawValue != b.RawValue; }
		public override bool Equals(object obj) { return obj is MapID && ((MapID)obj).RawValue == RawValue; }
		public override int GetHashCode() { return RawValue.GetHashCode(); }
		public override string ToString() { return RawValue.ToString(); }
	}
}
