using System;

/// <summary>
/// The text of each error the game server reports.
/// </summary>
public static class ErrorTable
{
	public static string Get(int errorCode)
	{
		throw new NotImplementedException();
	}
}
