using System;

/// <summary>
/// Which question a download error asks.
/// </summary>
public static class BootingPatchErrorMessage
{
	public static BootingDownloadQuery ErrorCodeToQuery(DownloadErrorType errorType)
	{
		throw new NotImplementedException();
	}
}
