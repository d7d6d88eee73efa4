using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Reads the tab-separated data files that ship in the Data folder beside the game's assembly. Blank
/// lines and lines starting with '#' are skipped; each other line gives its tab-separated columns.
/// </summary>
public static class TableLoader
{
	public static List<string[]> Load(string fileName)
	{
		List<string[]> rows = new List<string[]>();
		foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Data", fileName)))
		{
			if (line.Length == 0 || line[0] == '#')
				continue;

			rows.Add(line.Split('\t'));
		}
		return rows;
	}

	/// <summary>
	/// The rows by key: each row's key and value as key and value make them (a later row wins).
	/// </summary>
	public static Dictionary<TKey, TValue> Load<TKey, TValue>(string fileName, Func<string[], TKey> key, Func<string[], TValue> value)
	{
		Dictionary<TKey, TValue> table = new Dictionary<TKey, TValue>();
		foreach (string[] row in Load(fileName))
			table[key(row)] = value(row);
		return table;
	}
}
