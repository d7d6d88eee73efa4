/*
 * Shows the title from ButtonRendererData and, on click, passes that data's button index to the
 * callback given in setData.
 */
using System;
using UnityEngine;

public class ButtonRenderer : MonoBehaviour
{
	public UILabel _titleLabel = null;
	public Action<int> _buttonClickAction = null;

	private int _rendererIndex;

	public void setData(ButtonRendererData _data, Action<int> _event)
	{
		_rendererIndex = _data._buttonIndex;
		_titleLabel.text = _data._titleLabel;
		_buttonClickAction = _event;
	}

	public void Dispose()
	{
		Destroy(gameObject);
	}

	private void onButtonClick()
	{
		_buttonClickAction(_rendererIndex);
	}
}
