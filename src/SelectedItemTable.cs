using System.Collections.Generic;

/// <summary>
/// The rewards a player chooses the item of, read once from Data/SelectedItem.txt (one id a line);
/// an id the file does not hold is null.
/// </summary>
public static class SelectedItemTable
{
	private static Dictionary<int, SelectedItemInfo> m_infos;

	public static SelectedItemInfo Get(int id)
	{
		if (m_infos == null)
			m_infos = TableLoader.Load("SelectedItem.txt", row => int.Parse(row[0]), row => new SelectedItemInfo { ID = int.Parse(row[0]) });

		SelectedItemInfo info;
		m_infos.TryGetValue(id, out info);
		return info;
	}
}
