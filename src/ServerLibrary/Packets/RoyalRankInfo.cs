namespace ServerLibrary.Packets
{
	/// <summary>
	/// A royal rank: its number, name and icon.
	/// </summary>
	public class RoyalRankInfo
	{
		public int Rank;
		public string Name;
		public string IconURL;
	}
}
