namespace Assets.Script.Engine
{
	/// <summary>
	/// The player's character in play: its class and stats.
	/// </summary>
	public class Player
	{
		public class PlayerStat
		{
			public float Exp;
			public float NextLevelExp;
		}

		public int ClassID;

		public readonly PlayerStat Stat = new PlayerStat();
	}
}
