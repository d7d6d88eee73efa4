using System.Collections.Generic;

namespace ServerLibrary.Packets
{
	/// <summary>
	/// The mission data: the royal ranks, read once from Data/RoyalRank.txt (rank TAB name TAB icon).
	/// </summary>
	public static class MissionTable
	{
		private static Dictionary<int, RoyalRankInfo> m_royalRanks;

		/// <summary>
		/// Null for a rank the table does not hold.
		/// </summary>
		public static RoyalRankInfo GetRoyalRankInfo(int rank)
		{
			if (m_royalRanks == null)
				m_royalRanks = TableLoader.Load("RoyalRank.txt", row => int.Parse(row[0]), row => new RoyalRankInfo { Rank = int.Parse(row[0]), Name = row[1], IconURL = row[2] });

			RoyalRankInfo info;
			m_royalRanks.TryGetValue(rank, out info);
			return info;
		}
	}
}
