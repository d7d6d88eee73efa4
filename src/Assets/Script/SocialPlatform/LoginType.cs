namespace Assets.Script.SocialPlatform
{
	/// <summary>
	/// The accounts a player can sign in with.
	/// </summary>
	public enum LoginType
	{
		FACEBOOK,
		GAMECENTER_IOS,
		GOOGLE,
		TAIWAN_TELRANIX
	}
}
