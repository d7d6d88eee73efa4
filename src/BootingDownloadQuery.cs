/// <summary>
/// The questions the download asks the player.
/// </summary>
public enum BootingDownloadQuery
{
	AllowCarrierData
}
