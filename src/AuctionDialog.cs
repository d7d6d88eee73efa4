/// <summary>
/// The auction house, entered with the key the game server gave.
/// </summary>
public class AuctionDialog : DialogComponent
{
	public string AuthKey { get; private set; }

	public void SetData(string authKey)
	{
		AuthKey = authKey;
	}
}
