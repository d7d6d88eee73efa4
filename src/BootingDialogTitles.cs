using System.Collections.Generic;

/// <summary>
/// The title of each download question on the booting screen, read once from
/// Data/BootingDialog.txt (query TAB title TAB message).
/// </summary>
public static class BootingDialogTitles
{
	private static Dictionary<BootingDownloadQuery, string[]> m_rows;

	public static string GetDownloadQueryString(BootingDownloadQuery query)
	{
		return Row(query)[1];
	}

	public static string[] Row(BootingDownloadQuery query)
	{
		if (m_rows == null)
			m_rows = TableLoader.Load("BootingDialog.txt", row => (BootingDownloadQuery)System.Enum.Parse(typeof(BootingDownloadQuery), row[0]), row => row);

		return m_rows[query];
	}
}
