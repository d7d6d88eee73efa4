/// <summary>
/// Stage room kind: normal, elite, or normal without a story.
/// </summary>
public enum RoomType
{
	NormalStage,
	EliteStage,
	NormalStageNoHaveStory
}
