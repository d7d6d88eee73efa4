using System;
using Assets.Script.Engine;
using UnityEngine;

/// <summary>
/// One buff icon: its sprite, tooltip and state animation. Pressing it reports its handle and
/// tooltip, releasing it its handle.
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

	private string m_toolTip;

	/// <summary>
	/// Each icon gets its own handle here; count is not shown by this icon.
	/// </summary>
	public void SetSprite(BuffTypeID id, string iconURL, int count, string toolTip)
	{
		m_buffTypeID = id;
		m_uniqueHandle = new Handle();
		m_iconSprite.spriteName = iconURL;
		m_toolTip = toolTip;
	}

	public void SetState(BuffIconAnimation state)
	{
		if (m_animator != null)
			m_animator.Play(state.ToString());
	}

	private void OnPress(bool isPressed)
	{
		if (isPressed && OnPressdEvent != null)
			OnPressdEvent(m_uniqueHandle, m_toolTip);
		else if (!isPressed && OnReleasedEvent != null)
			OnReleasedEvent(m_uniqueHandle);
	}
}
