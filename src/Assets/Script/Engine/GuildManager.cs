using System;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The player's guild.
	/// </summary>
	public class GuildManager
	{
		public bool HasJoinedGuild()
		{
			throw new NotImplementedException();
		}
	}
}
