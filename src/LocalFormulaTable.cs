using System.Collections.Generic;

/// <summary>
/// The client's switches and numbers by LocalFormulaDataTitle, read once from Data/LocalFormula.txt
/// (title TAB value), in FormulaTable's form. A title the file does not hold has the value 0.
/// </summary>
public static class LocalFormulaTable
{
	private static Dictionary<string, FormulaTable.FormulaInfo> m_infos;

	public static FormulaTable.FormulaInfo Get(LocalFormulaDataTitle title)
	{
		if (m_infos == null)
			m_infos = TableLoader.Load("LocalFormula.txt", row => row[0], row => new FormulaTable.FormulaInfo { Value = int.Parse(row[1]) });

		FormulaTable.FormulaInfo info;
		if (!m_infos.TryGetValue(title.ToString(), out info))
			m_infos[title.ToString()] = info = new FormulaTable.FormulaInfo();
		return info;
	}
}
