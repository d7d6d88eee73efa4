namespace Assets.Script.Engine
{
	/// <summary>
	/// The player's guild: the id of the guild joined, 0 for none.
	/// </summary>
	public class GuildManager
	{
		public int GuildID;

		public bool HasJoinedGuild()
		{
			return GuildID != 0;
		}
	}
}
