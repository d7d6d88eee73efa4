namespace ServerLibrary.Packets
{
	/// <summary>
	/// A mission's progress as the server counts it.
	/// </summary>
	public class MissionStatus
	{
		public int MissionID;
		public int Progress;
		public bool IsComplete;
	}
}
