// Stand-in for the native Android plugin: the calls the game makes into it.
using System;

public static class AndroidPluginWrapper
{
	public static void InitAndroidNative()
	{
		throw new NotImplementedException();
	}

	public static void InitTelraNixSdk(string apiKey, string language, string serverId, string userId, string roleLevel)
	{
		throw new NotImplementedException();
	}

	public static void LoginTelraNixSdk(string serverId)
	{
		throw new NotImplementedException();
	}

	public static void Buy(string serverId, string roleId, string roleLevel, string productId)
	{
		throw new NotImplementedException();
	}

	public static void SetLanguage(string language)
	{
		throw new NotImplementedException();
	}

	public static string GetAdvertisingId()
	{
		throw new NotImplementedException();
	}
}
