using System;

/// <summary>
/// The game's progress bar that can run its value from one point to another over time.
/// </summary>
public class UIProgressEx : UIProgressBar
{
	public void PlayProgress(float speed, float from, float to, string format, UILabel label, UILabel subLabel, Action onComplete)
	{
		throw new NotImplementedException();
	}
}
