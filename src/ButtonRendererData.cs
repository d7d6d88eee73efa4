/// <summary>
/// One button of a button list: its index and title.
/// </summary>
public class ButtonRendererData
{
	public int _buttonIndex;
	public string _titleLabel;
}
