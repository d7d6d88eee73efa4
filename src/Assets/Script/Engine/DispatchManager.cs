using System;
using System.Collections.Generic;
using ServerLibrary.Packets;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The player's dispatches as the server last reported them: the maps dispatched to and when the
	/// running dispatch ends.
	/// </summary>
	public class DispatchManager
	{
		private readonly Dictionary<MapID, DispatchMapTableInfo> m_serverDispatchMaps = new Dictionary<MapID, DispatchMapTableInfo>();
		private DateTime m_endTime;

		/// <summary>
		/// Records a dispatch the server reported, ending remainSeconds from now.
		/// </summary>
		public void SetServerDispatchMapInfo(DispatchMapTableInfo info, int remainSeconds)
		{
			m_serverDispatchMaps[info.m_Map_ID] = info;
			m_endTime = DateTime.UtcNow.AddSeconds(remainSeconds);
		}

		/// <summary>
		/// Null for a map never dispatched to.
		/// </summary>
		public DispatchMapTableInfo GetServerDispatchMapInfo(MapID mapID)
		{
			DispatchMapTableInfo info;
			m_serverDispatchMaps.TryGetValue(mapID, out info);
			return info;
		}

		/// <summary>
		/// Negative once the dispatch has ended.
		/// </summary>
		public TimeSpan GetRemainTime()
		{
			return m_endTime - DateTime.UtcNow;
		}
	}
}
