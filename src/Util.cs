using ServerLibrary.Packets;
using UnityEngine;

/// <summary>
/// Small helpers shared by the screens: readable levels and numbers, and the development log.
/// </summary>
public static class Util
{
	/// <summary>
	/// A level as the screens show it, from the ReadableLevel text.
	/// </summary>
	public static string MakeReadableLevel(int level)
	{
		return UIStringDatas.GetStringData(UIStringDatas.StringData.ReadableLevel, level);
	}

	public static string MakeReadableLevel(Level level)
	{
		return MakeReadableLevel(level.RawValue);
	}

	public static bool IsNullOrEmpty(string text)
	{
		return string.IsNullOrEmpty(text);
	}

	/// <summary>
	/// A whole amount with thousands separators (1,000).
	/// </summary>
	public static string GetCurrencyFormat(int value, bool withSign)
	{
		return (withSign && value > 0 ? "+" : string.Empty) + value.ToString("#,##0");
	}

	public static void DevLog(string message)
	{
		Debug.Log(message);
	}

	public static void DevLogFormat(string format, params object[] args)
	{
		Debug.LogFormat(format, args);
	}

	public static void EditorLogWarning(string message)
	{
		Debug.LogWarning(message);
	}
}
