using System.Collections.Generic;

/// <summary>
/// The client's switches and numbers by LocalFormulaDataTitle, read once from Data/LocalFormula.txt
/// (title TAB value). A title the file does not hold has the value 0.
/// </summary>
public static class LocalFormulaTable
{
	public class LocalFormulaInfo
	{
		public int Value;
	}

	private static Dictionary<LocalFormulaDataTitle, LocalFormulaInfo> m_infos;

	public static LocalFormulaInfo Get(LocalFormulaDataTitle title)
	{
		if (m_infos == null)
		{
			m_infos = new Dictionary<LocalFormulaDataTitle, LocalFormulaInfo>();
			foreach (string[] row in TableLoader.Load("LocalFormula.txt"))
				m_infos[(LocalFormulaDataTitle)System.Enum.Parse(typeof(LocalFormulaDataTitle), row[0])] = new LocalFormulaInfo { Value = int.Parse(row[1]) };
		}

		LocalFormulaInfo info;
		if (!m_infos.TryGetValue(title, out info))
			m_infos[title] = info = new LocalFormulaInfo();
		return info;
	}
}
