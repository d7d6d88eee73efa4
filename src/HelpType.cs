/// <summary>
/// The help pages.
/// </summary>
public enum HelpType
{
	Help_Mileage,
	Help_Camp,
	Help_SplitDownload
}
