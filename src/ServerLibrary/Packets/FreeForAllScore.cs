namespace ServerLibrary.Packets
{
	/// <summary>
	/// One player's line in a free-for-all result.
	/// </summary>
	public class FreeForAllScore
	{
		public string UserName;
		public int KillCount;
	}
}
