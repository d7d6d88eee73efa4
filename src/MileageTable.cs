using System.Collections.Generic;

/// <summary>
/// The mileage reward steps: the points each needs, its description and its reward, read once from
/// Data/Mileage.txt (step TAB points TAB description TAB reward). A step the file does not hold is
/// null.
/// </summary>
public static class MileageTable
{
	public class MileageInfo
	{
		public int m_mileagePoint;
		public string m_desc;
		public string m_rewardDesc;
	}

	private static Dictionary<int, MileageInfo> m_infos;

	public static MileageInfo Get(int step)
	{
		if (m_infos == null)
			m_infos = TableLoader.Load("Mileage.txt", row => int.Parse(row[0]), row => new MileageInfo { m_mileagePoint = int.Parse(row[1]), m_desc = row[2], m_rewardDesc = row[3] });

		MileageInfo info;
		m_infos.TryGetValue(step, out info);
		return info;
	}
}
