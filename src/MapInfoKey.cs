/// <summary>
/// A stage of the world map: its index and difficulty level.
/// </summary>
public class MapInfoKey
{
	public readonly int MapIndex;
	public readonly int MapLevel;

	public int Category;

	public MapInfoKey(int mapIndex, int mapLevel)
	{
		MapIndex = mapIndex;
		MapLevel = mapLevel;
	}
}
