// Stand-in for the native plugin's event-log calls.
using System;

public static class GoogleHandler
{
	public static void SendTelranixEvnetLogLevelUp(string level)
	{
		throw new NotImplementedException();
	}

	public static void SendTelranixEvnetLogTutorialComplete(string contentId)
	{
		throw new NotImplementedException();
	}

	public static void SendTelranixEvnetLogSpentGem(int gem)
	{
		throw new NotImplementedException();
	}

	public static void SendTelranixEvnetLogUnlockAchievement(string desc)
	{
		throw new NotImplementedException();
	}
}
