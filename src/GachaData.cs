/// <summary>
/// A drawn reward as the result screen shows it: its icon and its count.
/// </summary>
public class GachaData
{
	public string IconName;
	public string CountText;
}
