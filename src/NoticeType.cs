/// <summary>
/// The kind of notice dialog to create; OK is its only value.
/// </summary>
public enum NoticeType
{
	OK
}
