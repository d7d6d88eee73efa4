// Stand-in for the native Android plugin: the calls the game makes into it, passed on to the
// TelraNix SDK stand-in, which answers later through CallBacFromNative.
using Caltevia.OpenID.Unity;

public static class AndroidPluginWrapper
{
	public static void InitAndroidNative()
	{
		NativeBridge.Create();
	}

	public static void InitTelraNixSdk(string apiKey, string language, string serverId, string userId, string roleLevel)
	{
		TelraNixSdk.Language = language;
		TelraNixSdk.UserId = userId;
	}

	public static void LoginTelraNixSdk(string serverId)
	{
		TelraNixSdk.Login();
	}

	public static void Buy(string serverId, string roleId, string roleLevel, string productId)
	{
		TelraNixSdk.Buy(productId);
	}

	public static void SetLanguage(string language)
	{
		TelraNixSdk.Language = language;
	}

	public static string GetAdvertisingId()
	{
		return TelraNixSdk.AdvertisingId;
	}
}
