using ServerLibrary.Packets;

/// <summary>
/// One difficulty of an elite boss: its map and the scene it adds.
/// </summary>
public class EliteBossMapData
{
	public MapID MapID;
	public string AddSceneName;
}
