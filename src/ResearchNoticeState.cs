/// <summary>
/// Research notice progress: waiting, lost and hidden, shown and won, or done.
/// </summary>
public enum ResearchNoticeState
{
	ShowWaiting,
	LoseAndDontShow,
	ShowAndWin,
	Done
}
