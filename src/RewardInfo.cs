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

	/// <summary>
	/// The reward as the screens show it: its kind's text and amount (Gold x1,500).
	/// </summary>
	public string GetText()
	{
		UIStringDatas.StringData name = UIStringDatas.MakeUIStringDataID(RewardType.ToString());
		if (RewardType == RewardType.Honor)
			name = UIStringDatas.StringData.HonorPoint;
		else if (RewardType == RewardType.RewardTicketCount)
			name = UIStringDatas.StringData.Ticket;

		return UIStringDatas.GetStringData(name) + " x" + Util.GetCurrencyFormat(Value, false);
	}
}
