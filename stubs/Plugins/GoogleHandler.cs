// Stand-in for the native plugin's event-log calls: each event goes to the TelraNix SDK stand-in's
// event log.
using Caltevia.OpenID.Unity;

public static class GoogleHandler
{
	public static void SendTelranixEvnetLogLevelUp(string level)
	{
		TelraNixSdk.LogEvent("level_up", level);
	}

	public static void SendTelranixEvnetLogTutorialComplete(string contentId)
	{
		TelraNixSdk.LogEvent("tutorial_complete", contentId);
	}

	public static void SendTelranixEvnetLogSpentGem(int gem)
	{
		TelraNixSdk.LogEvent("spent_gem", gem.ToString());
	}

	public static void SendTelranixEvnetLogUnlockAchievement(string desc)
	{
		TelraNixSdk.LogEvent("unlock_achievement", desc);
	}
}
