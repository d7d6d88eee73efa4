using System;

/// <summary>
/// Turns server values into the text and icon names the screens show.
/// </summary>
public static class UIUnitConverter
{
	/// <summary>
	/// A play time in milliseconds as whole hours, minutes and seconds (01:02:03, 25:00:00).
	/// </summary>
	public static string ConvertMilliseconds(long milliseconds)
	{
		TimeSpan time = TimeSpan.FromMilliseconds(milliseconds);
		return ((int)time.TotalHours).ToString("00") + time.ToString(@"\:mm\:ss");
	}

	/// <summary>
	/// A time span in seconds as "1h 5m", with "12s" added when asked; hours only when there are any.
	/// </summary>
	public static string TimeToKorLanguage(int seconds, bool showSeconds)
	{
		string text = (seconds / 60 % 60) + UIStringDatas.GetStringData(UIStringDatas.StringData.TxtLabelMin);
		if (seconds >= 3600)
			text = (seconds / 3600) + UIStringDatas.GetStringData(UIStringDatas.StringData.TxtLabelHour) + " " + text;
		if (showSeconds)
			text += " " + (seconds % 60) + UIStringDatas.GetStringData(UIStringDatas.StringData.TxtLabelSec);
		return text;
	}

	/// <summary>
	/// The kind of dungeon a map is: a weekday dungeon, else a boss, raid or normal stage by its map
	/// type.
	/// </summary>
	public static string GetDungeonNameString(CombatType combatType, MapType mapType)
	{
		if (combatType == CombatType.WeekdayDungeon)
			return UIStringDatas.GetStringData(UIStringDatas.StringData.DayDungeon);
		switch (mapType)
		{
		case MapType.Boss:
		case MapType.MidBoss:
		case MapType.EliteBoss:
		case MapType.EliteNormalBoss:
			return UIStringDatas.GetStringData(UIStringDatas.StringData.BossStage);
		case MapType.Raid:
		case MapType.EliteRaid:
			return UIStringDatas.GetStringData(UIStringDatas.StringData.RaidStage);
		default:
			return UIStringDatas.GetStringData(UIStringDatas.StringData.NormalStage);
		}
	}

	/// <summary>
	/// A map's difficulty (0 easy, 1 medium, 2 hard) in brackets, followed by a space.
	/// </summary>
	public static string GetMapLevelString(int mapLevel)
	{
		UIStringDatas.StringData[] levels = { UIStringDatas.StringData.Easy, UIStringDatas.StringData.Medium, UIStringDatas.StringData.Hard };
		return "[" + UIStringDatas.GetStringData(levels[mapLevel]) + "] ";
	}

	/// <summary>
	/// A reward's icon texture is named after its kind, such as "Reward_Gold".
	/// </summary>
	public static string MissionRewardTypeToIcon(RewardType type, int value)
	{
		return "Reward_" + type;
	}

	public static string GetRewardCountString(RewardType type, int value)
	{
		return "x" + value;
	}

	/// <summary>
	/// Only a package reward has a name of its kind to show here; any other reward shows none.
	/// </summary>
	public static string GetPackageItemGradeName(RewardType type, int value)
	{
		return type == RewardType.PackageItem ? UIStringDatas.GetStringData(UIStringDatas.StringData.PackageItem) : string.Empty;
	}

	public static GachaData ItemInfoToGachaRendererData(GachaResult result)
	{
		return new GachaData { IconName = MissionRewardTypeToIcon(result.RewardType, result.Value), CountText = GetRewardCountString(result.RewardType, result.Value) };
	}
}
