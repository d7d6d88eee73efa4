/// <summary>
/// Story mission category; StoryMode is its single value, zero.
/// </summary>
public enum MissionStoryModeCategory
{
	StoryMode
}
