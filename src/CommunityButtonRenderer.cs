using System;
using UnityEngine;

/// <summary>
/// A button in a list that shows its label and reports its id when clicked.
/// </summary>
public class CommunityButtonRenderer : MonoBehaviour
{
	public UILabel m_label;

	private int m_id;
	private Action<int> m_onClick;

	public void setRendererData(int id, string label, Action<int> onClick)
	{
		m_id = id;
		m_label.text = label;
		m_onClick = onClick;
	}

	private void OnClick()
	{
		if (m_onClick != null)
			m_onClick(m_id);
	}
}
