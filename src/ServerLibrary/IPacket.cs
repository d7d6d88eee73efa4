namespace ServerLibrary
{
	/// <summary>
	/// A message between the client and the game server. A reply whose MessageIndex is not 0
	/// reports a failure; the index names the error text.
	/// </summary>
	public interface IPacket
	{
		int MessageIndex { get; set; }
	}
}
