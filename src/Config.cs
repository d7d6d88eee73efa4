/// <summary>
/// The client's settings. The game server's address and port point at this machine, where the
/// host's game server answers.
/// </summary>
public static class Config
{
	public static string ServerURL = "127.0.0.1";

	public static ushort ServerPort = 7700;

	/// <summary>
	/// The page of the purchase withdrawal terms that the shop's info button opens.
	/// </summary>
	public static string WithdrawalInfoURL = "http://127.0.0.1/withdrawal";
}
