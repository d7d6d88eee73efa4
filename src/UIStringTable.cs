using System.Collections.Generic;

/// <summary>
/// The text of each UIStringDatas.StringData, read once from Data/UIString.txt (name TAB text; "\n"
/// in a text stands for a line break). A label the file does not hold reads as its name.
/// </summary>
public static class UIStringTable
{
	private static Dictionary<UIStringDatas.StringData, string> m_texts;

	public static string Get(UIStringDatas.StringData type)
	{
		if (m_texts == null)
			m_texts = TableLoader.Load("UIString.txt", row => UIStringDatas.MakeUIStringDataID(row[0]), row => row[1].Replace("\\n", "\n"));

		string text;
		return m_texts.TryGetValue(type, out text) ? text : type.ToString();
	}
}
