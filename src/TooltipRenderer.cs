using System;
using UnityEngine;

/// <summary>
/// A tooltip box with a text.
/// </summary>
public class TooltipRenderer : MonoBehaviour
{
	public UILabel m_uiLabel;

	public void SetData(string desc, int x, int y, bool a, bool b, float lifeTime)
	{
		throw new NotImplementedException();
	}

	public void RefreshText(string text)
	{
		throw new NotImplementedException();
	}

	public void fadeOutEffect(float delayTime)
	{
		throw new NotImplementedException();
	}
}
