namespace ServerLibrary.Packets
{
	/// <summary>
	/// A character as the server shows it to others.
	/// </summary>
	public class CreatureInfo
	{
		public string UserName;
	}
}
