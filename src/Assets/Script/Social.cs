using UnityEngine.SocialPlatforms;

namespace Assets.Script
{
	/// <summary>
	/// The game's door to the platform's social service (Game Center): the signed-in local user.
	/// </summary>
	public static class Social
	{
		public static ILocalUser localUser { get { return UnityEngine.Social.localUser; } }
	}
}
