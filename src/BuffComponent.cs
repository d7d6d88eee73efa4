using System;
using Assets.Script.Engine;
using UnityEngine;

/// <summary>
/// One buff icon: its sprite, tooltip and state animation.
/// </summary>
public class BuffComponent : MonoBehaviour
{
	public enum BuffIconAnimation
	{
		Start
	}

	public Animator m_animator;
	public UISprite m_iconSprite;
	public Handle m_uniqueHandle;
	public BuffTypeID m_buffTypeID;

	public Action<Handle, string> OnPressdEvent;
	public Action<Handle> OnReleasedEvent;

	public void SetSprite(BuffTypeID id, string iconURL, int count, string toolTip)
	{
		throw new NotImplementedException();
	}

	public void SetState(BuffIconAnimation state)
	{
		throw new NotImplementedException();
	}
}
