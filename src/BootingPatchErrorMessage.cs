using System;

/// <summary>
/// Which question a download error asks: the retry question of that error.
/// </summary>
public static class BootingPatchErrorMessage
{
	public static BootingDownloadQuery ErrorCodeToQuery(DownloadErrorType errorType)
	{
		BootingDownloadQuery query;
		return Enum.TryParse("Retry" + errorType, out query) ? query : BootingDownloadQuery.RetryUnhandled;
	}
}
