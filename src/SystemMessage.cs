using System;

/// <summary>
/// The texts of the booting screen, which shows before the string table is loaded.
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

	public static string Get(Key key)
	{
		throw new NotImplementedException();
	}
}
