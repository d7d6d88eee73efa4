/// <summary>
/// What the world map shows: the main map or one normal stage area.
/// </summary>
public enum WorldMapDisplayType
{
	MainWorldMap,
	NormalStage1,
	NormalStage2,
	NormalStage3,
	NormalStage4
}
