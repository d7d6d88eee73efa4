/// <summary>
/// Which package a shared package notice refers to, out of three kinds.
/// </summary>
public enum PackageCommonNoticeType
{
	GilgameshPackage,
	WarzRunePackage,
	SmithUpgradePackage
}
