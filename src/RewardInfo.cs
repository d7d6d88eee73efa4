/// <summary>
/// A reward: its kind and amount.
/// </summary>
public class RewardInfo
{
	public readonly RewardType RewardType;
	public readonly int Value;

	public RewardInfo(RewardType rewardType, int value)
	{
		RewardType = rewardType;
		Value = value;
	}
}
