using System;

namespace ServerLibrary.Packets
{
	/// <summary>
	/// A character level as the server sends it; levels past the class's top level are guardian
	/// levels.
	/// </summary>
	public struct Level
	{
		public int RawValue;

		public Level(int rawValue)
		{
			RawValue = rawValue;
		}

		public int DisplayValue { get { throw new NotImplementedException(); } }

		public int GuardianValue { get { throw new NotImplementedException(); } }

		public bool IsGuardianLevel()
		{
			throw new NotImplementedException();
		}
	}
}
