namespace GameDefine
{
	/// <summary>
	/// The events the game reports to the publisher's event log.
	/// </summary>
	public enum LogEventType
	{
		install,
		tutorial_start,
		tutorial_complete,
		update
	}
}
