// Stand-in for the NGUI widget library: buttons, toggles, the event listener and UICamera, through which the host clicks and presses.
using System.Collections.Generic;
using UnityEngine;

/// <summary>The user's touches. The host calls Click and Press in place of a real touch on the screen.</summary>
public static class UICamera
{
	/// <summary>Sends OnClick to go; false (and nothing sent) when go is not active in the hierarchy or its UIButton is disabled.</summary>
	public static bool Click(GameObject go)
	{
		if (!Touchable(go))
		{
			return false;
		}

		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}

	/// <summary>Sends OnPress(pressed) to go, under the same rule as Click.</summary>
	public static bool Press(GameObject go, bool pressed)
	{
		if (!Touchable(go))
		{
			return false;
		}

		go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
		return true;
	}

	private static bool Touchable(GameObject go)
	{
		if (go == null || !go.activeInHierarchy)
		{
			return false;
		}

		UIButton button = go.GetComponent<UIButton>();
		return button == null || button.isEnabled;
	}
}

/// <summary>A click runs onClick while the button is enabled; a disabled button shows disabledColor on its tweenTarget's widget.</summary>
public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public Color disabledColor = Color.gray;

	[SerializeField]
	private bool m_isEnabled = true;
	[SerializeField]
	private Color m_defaultColor;
	[SerializeField]
	private bool m_hasDefaultColor;

	/// <summary>The object whose widget shows the button's state: the button's own.</summary>
	public GameObject tweenTarget { get { return gameObject; } }

	public bool isEnabled
	{
		get { return enabled && m_isEnabled; }
		set
		{
			m_isEnabled = value;
			UIWidget widget = tweenTarget.GetComponent<UIWidget>();
			if (widget == null)
			{
				return;
			}

			if (!m_hasDefaultColor)
			{
				m_hasDefaultColor = true;
				m_defaultColor = widget.color;
			}

			widget.color = value ? m_defaultColor : disabledColor;
		}
	}

	/// <summary>The sprite that the tweenTarget's UISprite shows.</summary>
	public string normalSprite
	{
		set
		{
			UISprite sprite = tweenTarget.GetComponent<UISprite>();
			if (sprite != null)
			{
				sprite.spriteName = value;
			}
		}
	}

	private void OnClick()
	{
		if (isEnabled)
		{
			EventDelegate.Execute(onClick);
		}
	}
}

/// <summary>
/// A check box, or a radio button when group is not 0: turning one on turns off the others of its
/// group, and a toggle of a group cannot be turned off by itself. A click flips it; each change runs
/// onChange.
/// </summary>
public class UIToggle : MonoBehaviour
{
	private static readonly List<UIToggle> s_active = new List<UIToggle>();

	public int group;
	/// <summary>Shown (alpha 1) while the toggle is on, hidden (alpha 0) while off.</summary>
	public UIWidget activeSprite;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField]
	private bool m_isActive;

	public bool value
	{
		get { return m_isActive; }
		set
		{
			if (group == 0 || value)
			{
				Set(value);
			}
		}
	}

	private void OnEnable()
	{
		s_active.Add(this);
	}

	private void OnDisable()
	{
		s_active.Remove(this);
	}

	private void OnClick()
	{
		if (enabled)
		{
			value = !value;
		}
	}

	private void Set(bool state)
	{
		if (m_isActive == state)
		{
			return;
		}

		if (state && group != 0)
		{
			foreach (UIToggle other in s_active.ToArray())
			{
				if (other != this && other != null && other.group == group)
				{
					other.Set(false);
				}
			}
		}

		m_isActive = state;
		if (activeSprite != null)
		{
			activeSprite.alpha = state ? 1f : 0f;
		}

		EventDelegate.Execute(onChange);
	}
}

/// <summary>Passes the clicks its object receives to a delegate set in code.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
		{
			listener = go.AddComponent<UIEventListener>();
		}

		return listener;
	}

	private void OnClick()
	{
		if (onClick != null)
		{
			onClick(gameObject);
		}
	}
}
