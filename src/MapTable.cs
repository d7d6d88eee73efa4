using System;
using System.Collections.Generic;
using ServerLibrary.Packets;

/// <summary>
/// The maps: their kind, level, name and ticket cost, and the world-map areas' unlock and stars.
/// The maps are read once from Data/Map.txt (id, combat type, map type, world-map area, index,
/// level, name, tickets); the stars the player earned on each come from the server.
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
		public WorldMapDisplayType Area;
	}

	private static List<MapInfo> m_maps;
	private static readonly Dictionary<MapID, int> m_stars = new Dictionary<MapID, int>();

	private static List<MapInfo> Maps
	{
		get
		{
			if (m_maps == null)
				m_maps = TableLoader.Load("Map.txt").ConvertAll(row => new MapInfo { MapID = new MapID(int.Parse(row[0])), CombatType = (CombatType)Enum.Parse(typeof(CombatType), row[1]), MapType = (MapType)Enum.Parse(typeof(MapType), row[2]), Area = (WorldMapDisplayType)Enum.Parse(typeof(WorldMapDisplayType), row[3]), Key = new MapInfoKey(int.Parse(row[4]), int.Parse(row[5])), DisplayName = row[6], SpendTicket = int.Parse(row[7]) });
			return m_maps;
		}
	}

	/// <summary>
	/// Null for a map the table does not hold.
	/// </summary>
	public static MapInfo Get(MapID mapID)
	{
		return Maps.Find(map => map.MapID == mapID);
	}

	/// <summary>
	/// The stars earned and to be earned (3 a stage) on the area's normal stages of that level.
	/// </summary>
	public static void GetNormalStageTotalStarCount(WorldMapDisplayType type, int level, out int clearCount, out int totalCount)
	{
		clearCount = 0;
		totalCount = 0;
		foreach (MapInfo map in Maps)
		{
			if (map.Area != type || map.Key.MapLevel != level || map.MapType != MapType.Normal)
				continue;

			totalCount += 3;
			clearCount += GetStageStar(map.MapID);
		}
	}

	/// <summary>
	/// An area is open once every normal-stage area's stage before its start stage, at the level
	/// stored for it, is cleared.
	/// </summary>
	public static bool CheckGameModeUnLock(WorldMapDisplayType type)
	{
		WorldMapCategorySelector.WorldMapData data = WorldMapCategorySelector.GetMapDisplayData(type);
		int level = data.MapInfoKey.MapLevel;
		return Maps.TrueForAll(map => map.Area == WorldMapDisplayType.MainWorldMap || map.Key.MapLevel != level || map.Key.MapIndex >= data.StartIndex[level] || GetStageStar(map.MapID) > 0);
	}

	/// <summary>
	/// Whether the area's "new" badge has been seen: the player has entered the area (kept in
	/// PlayerPrefs).
	/// </summary>
	public static bool CheckGameModeBadgeEnable(WorldMapDisplayType type)
	{
		return UnityEngine.PlayerPrefs.GetInt(BadgeKey(type), 0) == 1;
	}

	public static string BadgeKey(WorldMapDisplayType type)
	{
		return "GameModeBadge" + type;
	}

	/// <summary>
	/// The first stage of the key's level before the key's stage that the player has not cleared
	/// (the table lists stages in index order), as "[level] name"; empty when all are cleared.
	/// </summary>
	public static string GetNotClearStageString(MapInfoKey key)
	{
		foreach (MapInfo map in Maps)
		{
			if (map.Key.MapLevel == key.MapLevel && map.Key.MapIndex < key.MapIndex && GetStageStar(map.MapID) == 0)
				return UIUnitConverter.GetMapLevelString(map.Key.MapLevel) + map.DisplayName;
		}
		return string.Empty;
	}

	/// <summary>
	/// The stars (0 to 3; 0 not cleared) the player earned on a map, as the server reports them.
	/// </summary>
	public static void SetStageStar(MapID mapID, int star)
	{
		m_stars[mapID] = star;
	}

	private static int GetStageStar(MapID mapID)
	{
		int star;
		m_stars.TryGetValue(mapID, out star);
		return star;
	}
}
