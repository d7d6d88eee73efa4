/// <summary>
/// Text role: tab name, sub-tab name, title or description.
/// </summary>
public enum TextType
{
	TabName,
	SubTabName,
	Title,
	Desc
}
