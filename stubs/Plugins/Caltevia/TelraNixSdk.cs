// Stand-in for the TelraNix publisher SDK (Caltevia OpenID for Unity): the accounts, orders and
// event log that the native plugin reaches.
namespace Caltevia.OpenID.Unity
{
	public static class TelraNixSdk
	{
	}
}
