/// <summary>
/// The client's settings.
/// </summary>
public static class Config
{
	public static string ServerURL;
}
