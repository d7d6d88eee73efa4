using System;

/// <summary>
/// Turns server values into the text and icon names the screens show.
/// </summary>
public static class UIUnitConverter
{
	/// <summary>
	/// A play time in milliseconds as hours, minutes and seconds (01:02:03).
	/// </summary>
	public static string ConvertMilliseconds(long milliseconds)
	{
		return TimeSpan.FromMilliseconds(milliseconds).ToString(@"hh\:mm\:ss");
	}

	public static string TimeToKorLanguage(int seconds, bool showSeconds)
	{
		throw new NotImplementedException();
	}

	public static string GetDungeonNameString(CombatType combatType, MapType mapType)
	{
		throw new NotImplementedException();
	}

	public static string GetMapLevelString(int mapLevel)
	{
		throw new NotImplementedException();
	}

	public static string MissionRewardTypeToIcon(RewardType type, int value)
	{
		throw new NotImplementedException();
	}

	public static string GetRewardCountString(RewardType type, int value)
	{
		throw new NotImplementedException();
	}

	public static string GetPackageItemGradeName(RewardType type, int value)
	{
		throw new NotImplementedException();
	}

	public static GachaData ItemInfoToGachaRendererData(GachaResult result)
	{
		throw new NotImplementedException();
	}
}
