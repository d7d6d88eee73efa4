/// <summary>
/// Five numbered notice dialog layouts, Type1 through Type5, starting at zero.
/// </summary>
public enum NoticeDialogType
{
	Type1,
	Type2,
	Type3,
	Type4,
	Type5
}
