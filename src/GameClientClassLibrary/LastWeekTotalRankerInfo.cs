using ServerLibrary.Packets;

namespace GameClientClassLibrary
{
	/// <summary>
	/// One row of last week's total ranking as the server sends it; PlayTime is in milliseconds.
	/// </summary>
	public class LastWeekTotalRankerInfo
	{
		public UserID UserID;
		public ClassID ClassID;
		public int Ranking;
		public long RankScore;
		public int Level;
		public string CreatureName;
		public int InfinityTowerLevel;
		public int Stage;
		public long PlayTime;
		public int CheerCount;
		public string GuildName;
	}
}
