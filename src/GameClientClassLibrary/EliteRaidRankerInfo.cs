using ServerLibrary.Packets;

namespace GameClientClassLibrary
{
	/// <summary>
	/// One row of a ranking list as the server sends it.
	/// </summary>
	public class EliteRaidRankerInfo
	{
		public UserID UserID;
		public int Ranking;
		public long RankScore;
		public Level Level;
		public string CreatureName;
		public ClassID ClassID;
	}
}
