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
		{
			m_infos = new Dictionary<int, SelectedItemInfo>();
			foreach (string[] row in TableLoader.Load("SelectedItem.txt"))
				m_infos[int.Parse(row[0])] = new SelectedItemInfo { ID = int.Parse(row[0]) };
		}

		SelectedItemInfo info;
		m_infos.TryGetValue(id, out info);
		return info;
	}
}
