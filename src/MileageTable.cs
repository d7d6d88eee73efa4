using System;

/// <summary>
/// The mileage reward steps: the points each needs, its description and its reward.
/// </summary>
public static class MileageTable
{
	public class MileageInfo
	{
		public int m_mileagePoint;
		public string m_desc;
		public string m_rewardDesc;
	}

	public static MileageInfo Get(int step)
	{
		throw new NotImplementedException();
	}
}
