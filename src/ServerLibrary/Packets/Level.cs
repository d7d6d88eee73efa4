namespace ServerLibrary.Packets
{
	/// <summary>
	/// A character level as the server sends it; levels past the class's top level
	/// (FormulaDataTitle.Max_Class_Level) are guardian levels, counted again from 1.
	/// </summary>
	public struct Level
	{
		public int RawValue;

		public Level(int rawValue)
		{
			RawValue = rawValue;
		}

		/// <summary>
		/// The level the screens show: the guardian level once past the class's top level.
		/// </summary>
		public int DisplayValue { get { return IsGuardianLevel() ? GuardianValue : RawValue; } }

		/// <summary>
		/// Levels past the class's top level; 0 below it.
		/// </summary>
		public int GuardianValue { get { return IsGuardianLevel() ? RawValue - FormulaTable.Get(FormulaDataTitle.Max_Class_Level).Value : 0; } }

		public bool IsGuardianLevel()
		{
			return RawValue > FormulaTable.Get(FormulaDataTitle.Max_Class_Level).Value;
		}
	}
}
