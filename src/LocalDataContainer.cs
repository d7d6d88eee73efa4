using System;

/// <summary>
/// What the client keeps on the device between runs.
/// </summary>
public static class LocalDataContainer
{
	public static long UserID;
	public static bool IsGoogleLogedin;
	public static bool IsSentInstallEvent;
	public static bool IsSentTutorialStartEvent;
	public static bool IsSentTutorialCompleteEvent;
	public static string AnalyticsInfoVersion = string.Empty;
	public static string AnalyticsInfoUnityVersion = string.Empty;
	public static string AnalyticsInfoOsVersion = string.Empty;
	public static int AnalyticsInfoExecuteVersion;
	public static bool IsVillageState;

	public static void LoadFormData()
	{
		throw new NotImplementedException();
	}

	public static void SaveData()
	{
		throw new NotImplementedException();
	}
}
