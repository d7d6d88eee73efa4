using System;

/// <summary>
/// A short notice that shows a text or a reward and goes away by itself.
/// </summary>
public class NoticeWindow : DialogComponent
{
	public enum CloseType
	{
		Timer
	}

	public Action DestroyComplete;
}
