using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the dispatch start animation and calls back when it ends: the animation's last frame
/// event (OnAnimationEnd) ends it.
/// </summary>
public class DispatchAnimationEvent : MonoBehaviour
{
	public Animator m_animator;

	private Action m_onEnd;

	public void StartLodingData(List<int> dispatchInfo, Action onEnd)
	{
		m_onEnd = onEnd;
		m_animator.Play("Start");
	}

	public void OnAnimationEnd()
	{
		if (m_onEnd != null)
			m_onEnd();
	}
}
