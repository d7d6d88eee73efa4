using System;

namespace ServerLibrary.Packets
{
	/// <summary>
	/// The mission data: the royal ranks.
	/// </summary>
	public static class MissionTable
	{
		public static RoyalRankInfo GetRoyalRankInfo(int rank)
		{
			throw new NotImplementedException();
		}
	}
}
