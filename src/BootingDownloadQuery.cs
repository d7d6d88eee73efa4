/// <summary>
/// The questions the download asks the player: whether to use carrier data, and whether to retry
/// after each kind of download error.
/// </summary>
public enum BootingDownloadQuery
{
	AllowCarrierData,
	RetryNoResponse,
	RetryTimeout,
	RetryFileSizeMismatch,
	RetryCRC,
	RetryUnhandled
}
