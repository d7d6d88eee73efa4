using ServerLibrary.Packets;

namespace GameClientClassLibrary
{
	/// <summary>
	/// One row of a ranking list as the server sends it.
	/// </summary>
	public class FreeForAllRankerInfo
	{
		public UserID UserId;
		public int Ranking;
		public long RankScore;
		public Level Level;
		public string CreatureName;
		public ClassID ClassID;
	}
}
