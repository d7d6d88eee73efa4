using System.Collections.Generic;

/// <summary>
/// The game's numbers by FormulaDataTitle, read once from Data/Formula.txt (title TAB value).
/// </summary>
public static class FormulaTable
{
	public class FormulaInfo
	{
		public int Value;
	}

	private static Dictionary<string, FormulaInfo> m_infos;

	public static FormulaInfo Get(FormulaDataTitle title)
	{
		if (m_infos == null)
			m_infos = TableLoader.Load("Formula.txt", row => row[0], row => new FormulaInfo { Value = int.Parse(row[1]) });

		return m_infos[title.ToString()];
	}
}
