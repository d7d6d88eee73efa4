using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Which world-map area and difficulty is showing, and each area's stored choice. An area's start
/// stage of each level (Easy, Normal, Hard) and its level limit come from the LocalFormulaTable.
/// </summary>
public static class WorldMapCategorySelector
{
	public class WorldMapData
	{
		public WorldMapDisplayType MapDisplayType;
		public MapInfoKey MapInfoKey;
		public int CategoryLevelLimit;
		public int[] StartIndex;
	}

	private static readonly Dictionary<WorldMapDisplayType, WorldMapData> m_datas = new Dictionary<WorldMapDisplayType, WorldMapData>();
	private static WorldMapDisplayType m_nowShowType = WorldMapDisplayType.MainWorldMap;

	public static WorldMapData NowShowType { get { return GetMapDisplayData(m_nowShowType); } }

	public static WorldMapData GetMapDisplayData(WorldMapDisplayType type)
	{
		WorldMapData data;
		if (!m_datas.TryGetValue(type, out data))
		{
			int area = (int)type;
			data = new WorldMapData { MapDisplayType = type, CategoryLevelLimit = Formula("NormalStageLevelLimit" + area) };
			data.StartIndex = new[] { Formula("NormalStageCategoryStartIndex" + area + "Easy"), Formula("NormalStageCategoryStartIndex" + area + "Normal"), Formula("NormalStageCategoryStartIndex" + area + "Hard") };
			data.MapInfoKey = new MapInfoKey(data.StartIndex[0], 0) { Category = area };
			m_datas[type] = data;
		}
		return data;
	}

	/// <summary>
	/// Stores the area's category and level, makes it the area showing and marks its "new" badge
	/// as seen (MapTable.CheckGameModeBadgeEnable). The show flag is not read.
	/// </summary>
	public static void SetMapDisplayData(WorldMapDisplayType type, int category, int level, bool show)
	{
		WorldMapData data = GetMapDisplayData(type);
		data.MapInfoKey = new MapInfoKey(data.StartIndex[level], level) { Category = category };
		m_nowShowType = type;
		PlayerPrefs.SetInt(MapTable.BadgeKey(type), 1);
	}

	/// <summary>
	/// 0 for a title the LocalFormulaDataTitle list lacks (the main world map's).
	/// </summary>
	private static int Formula(string title)
	{
		LocalFormulaDataTitle formulaTitle;
		return Enum.TryParse(title, out formulaTitle) ? LocalFormulaTable.Get(formulaTitle).Value : 0;
	}
}
