using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The game's progress bar that can run its value from one point to another over time. The points
/// count whole fills: from 1.2 to 2.4 fills the bar from 0.2 to the end, then from 0 to 0.4.
/// </summary>
public class UIProgressEx : UIProgressBar
{
	/// <summary>
	/// Runs at speed fills a second; label shows the bar's value in format, subLabel the whole
	/// part; onComplete runs at the end.
	/// </summary>
	public void PlayProgress(float speed, float from, float to, string format, UILabel label, UILabel subLabel, Action onComplete)
	{
		StartCoroutine(Play(speed, from, to, format, label, subLabel, onComplete));
	}

	private IEnumerator Play(float speed, float from, float to, string format, UILabel label, UILabel subLabel, Action onComplete)
	{
		float current = from;
		while (true)
		{
			current = Mathf.Min(current + speed * Time.deltaTime, to);
			value = current % 1;
			if (label != null)
				label.text = value.ToString(format);
			if (subLabel != null)
				subLabel.text = ((int)current).ToString();
			if (current >= to)
				break;
			yield return null;
		}

		if (onComplete != null)
			onComplete();
	}
}
