using System;
using System.Collections.Generic;

/// <summary>
/// The texts of the booting screen, which shows before the string table is loaded: read once from
/// Data/SystemMessage.txt (key TAB text).
/// </summary>
public static class SystemMessage
{
	public enum Key
	{
		NoticeId,
		TrunkServerButton,
		Retry,
		Progress
	}

	private static Dictionary<Key, string> m_texts;

	public static string Get(Key key)
	{
		if (m_texts == null)
			m_texts = TableLoader.Load("SystemMessage.txt", row => (Key)Enum.Parse(typeof(Key), row[0]), row => row[1]);

		return m_texts[key];
	}
}
