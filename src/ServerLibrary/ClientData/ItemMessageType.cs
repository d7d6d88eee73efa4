namespace ServerLibrary.ClientData
{
	/// <summary>
	/// How an item reached the player.
	/// </summary>
	public enum ItemMessageType
	{
		Levelup,
		Reward,
		Coop,
		Shop,
		Produced
	}
}
