/// <summary>
/// The message of each download question on the booting screen ({0} is the bundle's name), from
/// the same rows as BootingDialogTitles.
/// </summary>
public static class BootingDialogMessages
{
	public static string GetDownloadQueryString(BootingDownloadQuery query, string assetBundleName)
	{
		return string.Format(BootingDialogTitles.Row(query)[2], assetBundleName);
	}
}
