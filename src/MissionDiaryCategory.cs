/// <summary>
/// Mission diary view selector: diary entries or titles.
/// </summary>
public enum MissionDiaryCategory
{
	Diary,
	Title
}
