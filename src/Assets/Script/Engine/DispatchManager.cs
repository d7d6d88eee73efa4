using System;
using ServerLibrary.Packets;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The player's dispatches as the server last reported them.
	/// </summary>
	public class DispatchManager
	{
		public DispatchMapTableInfo GetServerDispatchMapInfo(MapID mapID)
		{
			throw new NotImplementedException();
		}

		public TimeSpan GetRemainTime()
		{
			throw new NotImplementedException();
		}
	}
}
