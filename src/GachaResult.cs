/// <summary>
/// A reward drawn at the end of a battle: its kind and amount.
/// </summary>
public class GachaResult
{
	public RewardType RewardType;
	public int Value;
}
