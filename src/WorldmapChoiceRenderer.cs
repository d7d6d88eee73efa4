using UnityEngine;

/// <summary>
/// One world-map area in the area choice: its title, stars, difficulty and install mark.
/// </summary>
public class WorldmapChoiceRenderer : MonoBehaviour
{
	public UILabel m_titleLabel;
	public UILabel m_starLabel;
	public UILabel m_levelLabel;
	public GameObject m_selectedMark;
	public GameObject m_notInstalledMark;

	public void SetData(bool selected, string title, string stars, int level, bool installed)
	{
		m_selectedMark.SetActive(selected);
		m_titleLabel.text = title;
		m_starLabel.text = stars;
		m_levelLabel.text = UIUnitConverter.GetMapLevelString(level);
		m_notInstalledMark.SetActive(!installed);
	}
}
