using System.Collections.Generic;
using ServerLibrary.Packets;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The player's missions, as the server last reported them, by mission id.
	/// </summary>
	public class MissionManager
	{
		public readonly Dictionary<int, MissionStatus> Missions = new Dictionary<int, MissionStatus>();

		public void AppendOrRefreshSyncData(MissionStatus[] updatedMissions)
		{
			foreach (MissionStatus mission in updatedMissions)
				Missions[mission.MissionID] = mission;
		}

		public bool HasCompletedMission()
		{
			foreach (MissionStatus mission in Missions.Values)
			{
				if (mission.IsComplete)
					return true;
			}
			return false;
		}
	}
}
