using System;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The player's missions, as the server last reported them.
	/// </summary>
	public class MissionManager
	{
		public void AppendOrRefreshSyncData(int[] updatedMissions)
		{
			throw new NotImplementedException();
		}
	}
}
