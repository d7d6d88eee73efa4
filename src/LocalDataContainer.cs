/*
 * LoadFormData fills these static fields from PlayerPrefs and SaveData writes every one back and
 * flushes, so a change made in memory persists only once SaveData runs. Bools are stored as ints
 * (1 true, 0 false) and UserID as a decimal string, since PlayerPrefs holds no long.
 */
using UnityEngine;

/// <summary>
/// What the client keeps on the device between runs, saved through PlayerPrefs.
/// </summary>
public static class LocalDataContainer
{
	public static long UserID;
	public static bool IsGoogleLogedin;
	public static bool IsSentInstallEvent;
	public static bool IsSentTutorialStartEvent;
	public static bool IsSentTutorialCompleteEvent;
	/// <summary>
	/// The strings start empty, not null, until LoadFormData assigns them.
	/// </summary>
	public static string AnalyticsInfoVersion = string.Empty;
	public static string AnalyticsInfoUnityVersion = string.Empty;
	public static string AnalyticsInfoOsVersion = string.Empty;
	public static int AnalyticsInfoExecuteVersion;
	public static bool IsVillageState;

	public static void LoadFormData()
	{
		// TryParse writes 0 to UserID on failure, so the default "0" and an unparsable value both
		// give 0, while "4521" gives 4521.
		long.TryParse(PlayerPrefs.GetString("UserID", "0"), out UserID);
		// GetInt returns 0 for a missing key, so a flag never saved reads false.
		IsGoogleLogedin = PlayerPrefs.GetInt("IsGoogleLogedin") == 1;
		IsSentInstallEvent = PlayerPrefs.GetInt("IsSentInstallEvent") == 1;
		IsSentTutorialStartEvent = PlayerPrefs.GetInt("IsSentTutorialStartEvent") == 1;
		IsSentTutorialCompleteEvent = PlayerPrefs.GetInt("IsSentTutorialCompleteEvent") == 1;
		AnalyticsInfoVersion = PlayerPrefs.GetString("AnalyticsInfoVersion");
		AnalyticsInfoUnityVersion = PlayerPrefs.GetString("AnalyticsInfoUnityVersion");
		AnalyticsInfoOsVersion = PlayerPrefs.GetString("AnalyticsInfoOsVersion");
		AnalyticsInfoExecuteVersion = PlayerPrefs.GetInt("AnalyticsInfoExecuteVersion");
		IsVillageState = PlayerPrefs.GetInt("IsVillageState") == 1;
	}

	public static void SaveData()
	{
		PlayerPrefs.SetString("UserID", UserID.ToString());
		PlayerPrefs.SetInt("IsGoogleLogedin", IsGoogleLogedin ? 1 : 0);
		PlayerPrefs.SetInt("IsSentInstallEvent", IsSentInstallEvent ? 1 : 0);
		PlayerPrefs.SetInt("IsSentTutorialStartEvent", IsSentTutorialStartEvent ? 1 : 0);
		PlayerPrefs.SetInt("IsSentTutorialCompleteEvent", IsSentTutorialCompleteEvent ? 1 : 0);
		PlayerPrefs.SetString("AnalyticsInfoVersion", AnalyticsInfoVersion);
		PlayerPrefs.SetString("AnalyticsInfoUnityVersion", AnalyticsInfoUnityVersion);
		PlayerPrefs.SetString("AnalyticsInfoOsVersion", AnalyticsInfoOsVersion);
		PlayerPrefs.SetInt("AnalyticsInfoExecuteVersion", AnalyticsInfoExecuteVersion);
		PlayerPrefs.SetInt("IsVillageState", IsVillageState ? 1 : 0);
		// Writes the values to storage now rather than when the application quits.
		PlayerPrefs.Save();
	}
}
