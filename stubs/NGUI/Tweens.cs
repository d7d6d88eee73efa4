// Stand-in for the NGUI widget library: tweens that move a value from `from` to `to` over frames.
using System;
using UnityEngine;

/// <summary>
/// An enabled tween runs in Update: after delay it moves over duration seconds from `from` to `to`, or
/// back when played in reverse. When it gets there it disables itself and sends callWhenFinished to
/// eventReceiver.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
	}

	public Method method = Method.Linear;
	public float delay;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;

	private float m_factor;
	private float m_direction = 1f;
	private float m_delayLeft;
	private bool m_started;

	public void PlayForward()
	{
		Play(1f);
	}

	public void PlayReverse()
	{
		Play(-1f);
	}

	private void Play(float direction)
	{
		m_direction = direction;
		if (!enabled)
		{
			m_started = false;
			enabled = true;
		}
	}

	private void Update()
	{
		float delta = Time.deltaTime;
		if (!m_started)
		{
			m_started = true;
			m_delayLeft = delay;
		}

		if (m_delayLeft > 0f)
		{
			m_delayLeft -= delta;
			if (m_delayLeft > 0f)
			{
				return;
			}

			delta = -m_delayLeft;
		}

		m_factor = Mathf.Clamp01(m_factor + (duration > 0f ? delta / duration : 1f) * m_direction);
		bool finished = m_direction > 0f ? m_factor >= 1f : m_factor <= 0f;
		Sample(m_factor);
		if (!finished)
		{
			return;
		}

		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
		{
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>Puts the value where the tween is at factor (0 = from, 1 = to), eased by method.</summary>
	private void Sample(float factor)
	{
		float val = factor;
		if (factor > 0f && factor < 1f)
		{
			if (method == Method.EaseIn)
			{
				val = 1f - MathF.Sin(0.5f * MathF.PI * (1f - factor));
			}
			else if (method == Method.EaseOut)
			{
				val = MathF.Sin(0.5f * MathF.PI * factor);
			}
			else if (method == Method.EaseInOut)
			{
				val = factor - MathF.Sin(2f * MathF.PI * factor) / (2f * MathF.PI);
			}
		}

		OnUpdate(val);
	}

	protected abstract void OnUpdate(float factor);

	/// <summary>
	/// The tween of that kind on go (added if missing), started afresh forward from its current value:
	/// eventReceiver and callWhenFinished are cleared. With duration 0 it is at its end at once, and no
	/// finish is reported.
	/// </summary>
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
		{
			comp = go.AddComponent<T>();
		}

		comp.m_started = false;
		comp.m_factor = 0f;
		comp.m_direction = 1f;
		comp.duration = duration;
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.enabled = true;
		return comp;
	}

	protected void EndAtOnce()
	{
		if (duration <= 0f)
		{
			m_factor = 1f;
			Sample(1f);
			enabled = false;
		}
	}
}

/// <summary>Fades the UIWidget or UIPanel of its object (or the first one below it).</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	[SerializeField]
	private float m_alpha = 1f;

	public float value
	{
		get
		{
			UIRect rect = Target();
			return rect != null ? rect.alpha : m_alpha;
		}
		set
		{
			m_alpha = value;
			UIRect rect = Target();
			if (rect != null)
			{
				rect.alpha = value;
			}
		}
	}

	private UIRect Target()
	{
		UIRect rect = GetComponent<UIRect>();
		return rect != null ? rect : GetComponentInChildren<UIRect>(true);
	}

	protected override void OnUpdate(float factor)
	{
		value = Mathf.Lerp(from, to, factor);
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		comp.EndAtOnce();
		return comp;
	}
}

/// <summary>Moves its object's local position.</summary>
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		comp.EndAtOnce();
		return comp;
	}
}

/// <summary>Scales its object (local scale).</summary>
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = go.transform.localScale;
		comp.to = scale;
		comp.EndAtOnce();
		return comp;
	}
}

/// <summary>Tints the UIWidget of its object (or the first one below it).</summary>
public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	private UIWidget Target()
	{
		UIWidget widget = GetComponent<UIWidget>();
		return widget != null ? widget : GetComponentInChildren<UIWidget>(true);
	}

	protected override void OnUpdate(float factor)
	{
		UIWidget widget = Target();
		if (widget != null)
		{
			widget.color = Color.Lerp(from, to, factor);
		}
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = Begin<TweenColor>(go, duration);
		UIWidget widget = comp.Target();
		comp.from = widget != null ? widget.color : Color.white;
		comp.to = color;
		comp.EndAtOnce();
		return comp;
	}
}
