/// <summary>
/// A kingdom stone: its name and icon.
/// </summary>
public class KingdomStoneTableInfo
{
	public string Name;
	public string IconURL;
}
