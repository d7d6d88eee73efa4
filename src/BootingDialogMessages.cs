using System;

/// <summary>
/// The message of each download question on the booting screen.
/// </summary>
public static class BootingDialogMessages
{
	public static string GetDownloadQueryString(BootingDownloadQuery query, string assetBundleName)
	{
		throw new NotImplementedException();
	}
}
