using System;

/// <summary>
/// Which world-map area and difficulty is showing, and each area's stored choice.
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

	public static WorldMapData NowShowType { get { throw new NotImplementedException(); } }

	public static WorldMapData GetMapDisplayData(WorldMapDisplayType type)
	{
		throw new NotImplementedException();
	}

	public static void SetMapDisplayData(WorldMapDisplayType type, int category, int level, bool show)
	{
		throw new NotImplementedException();
	}
}
