using System;

/// <summary>
/// A short notice that shows a text or a reward and goes away by itself; DestroyComplete runs when
/// it has gone.
/// </summary>
public class NoticeWindow : DialogComponent
{
	public enum CloseType
	{
		Timer
	}

	public UILabel m_textLabel;
	public UILabel m_subTextLabel;

	public Action DestroyComplete;

	public void SetData(string text, string subText, CloseType closeType, float time)
	{
		m_textLabel.text = text;
		m_subTextLabel.text = subText;
		if (closeType == CloseType.Timer)
			fadeOutEffect(time);
	}

	protected override void Dispose()
	{
		if (DestroyComplete != null)
			DestroyComplete();

		base.Dispose();
	}
}
