using UnityEngine;

/// <summary>
/// One tab of a TabContainer: its title, the "new" icon shown while the tab holds something new,
/// and the mark of the chosen tab.
/// </summary>
public class Tabbutton : MonoBehaviour
{
	public UILabel m_titleLabel;
	public UISprite m_newIcon;
	public UISprite m_selectedMark;

	public bool newIconVisible
	{
		get { return m_newIcon.gameObject.activeSelf; }
		set { m_newIcon.gameObject.SetActive(value); }
	}
}
