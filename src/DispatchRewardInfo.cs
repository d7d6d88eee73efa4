/// <summary>
/// A dispatch map's rewards.
/// </summary>
public class DispatchRewardInfo
{
	public class DispatchRewardData
	{
		public RewardType m_type;
		public int m_value;
		public int m_rate;
	}
}
