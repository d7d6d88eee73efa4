/// <summary>
/// Reset period or grouping of a mission: daily, weekly, monthly, event, or one of three guild
/// kinds.
/// </summary>
public enum MissionTimeLimitType
{
	Daily,
	Weekly,
	Monthly,
	Event,
	GuildDiary,
	GuildCoop,
	GuildWeekly
}
