using System;
using ServerLibrary.Packets;

/// <summary>
/// The maps: their kind, level, name and ticket cost, and the world-map areas' unlock and stars.
/// </summary>
public static class MapTable
{
	public class MapInfo
	{
		public MapID MapID;
		public CombatType CombatType;
		public MapType MapType;
		public MapInfoKey Key;
		public string DisplayName;
		public int SpendTicket;
	}

	public static MapInfo Get(MapID mapID)
	{
		throw new NotImplementedException();
	}

	public static void GetNormalStageTotalStarCount(WorldMapDisplayType type, int level, out int clearCount, out int totalCount)
	{
		throw new NotImplementedException();
	}

	public static bool CheckGameModeUnLock(WorldMapDisplayType type)
	{
		throw new NotImplementedException();
	}

	public static bool CheckGameModeBadgeEnable(WorldMapDisplayType type)
	{
		throw new NotImplementedException();
	}

	public static string GetNotClearStageString(MapInfoKey key)
	{
		throw new NotImplementedException();
	}
}
