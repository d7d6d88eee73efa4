/// <summary>
/// A help page: the page's picture, named after the sub page when given, else after the page.
/// </summary>
public class HelpDialog : DialogComponent
{
	public UILabel m_titleLabel;
	public UISprite m_pageSprite;
	public UIButton m_closeButton;

	public void SetData(HelpType helpType, SubHelpType subHelpType)
	{
		m_titleLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.Help);
		m_pageSprite.spriteName = subHelpType != SubHelpType.None ? subHelpType.ToString() : helpType.ToString();
	}
}
