using System;

/// <summary>
/// The title of each download question on the booting screen.
/// </summary>
public static class BootingDialogTitles
{
	public static string GetDownloadQueryString(BootingDownloadQuery query)
	{
		throw new NotImplementedException();
	}
}
