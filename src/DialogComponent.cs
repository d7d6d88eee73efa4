using System;
using UnityEngine;

/// <summary>
/// Base of the dialogs: fades in when it appears, fades out and destroys itself when closed, and
/// keeps its panel depth so that another dialog can be drawn above it for a while.
/// </summary>
public class DialogComponent : MonoBehaviour
{
	public Action OnDispose;

	private int m_depth;

	protected virtual void Awake()
	{
		TweenAlpha alpha = TweenAlpha.Begin(gameObject, 0.2f, 1f);
		alpha.from = 0;
		alpha.eventReceiver = gameObject;
		alpha.callWhenFinished = "FadeInFinished";
	}

	protected virtual void Start()
	{
		InitDepth();
	}

	protected virtual void OnDisable()
	{
	}

	protected virtual void FadeInFinished()
	{
	}

	/// <summary>
	/// Fades the dialog out after delayTime seconds; it is disposed when the fade ends.
	/// </summary>
	public virtual void fadeOutEffect(float delayTime = 0)
	{
		TweenAlpha alpha = TweenAlpha.Begin(gameObject, 0.2f, 0f);
		alpha.delay = delayTime;
		alpha.eventReceiver = gameObject;
		alpha.callWhenFinished = "DisposeImplement";
	}

	public virtual void Close()
	{
		fadeOutEffect();
	}

	public virtual void DisposeDialog()
	{
		DisposeImplement();
	}

	protected virtual void DisposeImplement()
	{
		Dispose();
	}

	protected virtual void Dispose()
	{
		if (OnDispose != null)
			OnDispose();

		Destroy(gameObject);
	}

	/// <summary>
	/// Remembers the panel depth the dialog opened with.
	/// </summary>
	public void InitDepth()
	{
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
			m_depth = panel.depth;
	}

	public void ResetDepth()
	{
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
			panel.depth = m_depth;
	}
}
