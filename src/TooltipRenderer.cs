using UnityEngine;

/// <summary>
/// A tooltip box with a text, placed in its parent; it shows at once and fades out when told.
/// </summary>
public class TooltipRenderer : MonoBehaviour
{
	public UILabel m_uiLabel;

	/// <summary>
	/// Shows desc at (x, y); a lifeTime above 0 fades it out after that many seconds.
	/// </summary>
	public void SetData(string desc, int x, int y, bool a, bool b, float lifeTime)
	{
		m_uiLabel.text = desc;
		transform.localPosition = new Vector3(x, y, 0f);
		TweenAlpha.Begin(gameObject, 0f, 1f);
		if (lifeTime > 0f)
			fadeOutEffect(lifeTime);
	}

	public void RefreshText(string text)
	{
		m_uiLabel.text = text;
	}

	public void fadeOutEffect(float delayTime)
	{
		TweenAlpha.Begin(gameObject, 0.2f, 0f).delay = delayTime;
	}
}
