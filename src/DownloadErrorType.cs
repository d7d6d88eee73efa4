/// <summary>
/// Why an asset bundle download failed.
/// </summary>
public enum DownloadErrorType
{
	None,
	NoResponse,
	Timeout,
	FileSizeMismatch,
	CRC,
	Unhandled
}
