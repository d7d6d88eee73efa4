using System.Collections.Generic;

/// <summary>
/// The text of each error the game server reports, read once from Data/Error.txt (code TAB text).
/// A code the file does not hold reads as its number.
/// </summary>
public static class ErrorTable
{
	private static Dictionary<int, string> m_texts;

	public static string Get(int errorCode)
	{
		if (m_texts == null)
			m_texts = TableLoader.Load("Error.txt", row => int.Parse(row[0]), row => row[1]);

		string text;
		return m_texts.TryGetValue(errorCode, out text) ? text : errorCode.ToString();
	}
}
