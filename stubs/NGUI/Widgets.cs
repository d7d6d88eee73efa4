// Stand-in for the NGUI widget library: widgets, panel, progress bar, input field, grid and scroll view.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>Something with an alpha that TweenAlpha can fade: a widget or a panel.</summary>
public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public enum Pivot
	{
		Left,
		Center,
	}

	public Color color = Color.white;
	public int depth;
	public int width = 100;
	public int height = 100;
	public Pivot pivot = Pivot.Center;

	public override float alpha
	{
		get { return color.a; }
		set { color.a = Mathf.Clamp01(value); }
	}
}

/// <summary>
/// A label sizes itself to its printed text: width = characters of the longest line (NGUI colour and
/// style tags such as [FF7900FF], [-], [b] not counted) x font size, height = lines x font size.
/// </summary>
public class UILabel : UIWidget
{
	private static readonly Regex s_tags = new Regex(@"\[(?:[0-9A-Fa-f]{6}(?:[0-9A-Fa-f]{2})?|-|/?(?:b|i|u|s|c|sub|sup|url(?:=[^\]]*)?))\]");

	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f, 1f);

	[SerializeField]
	private string m_text = string.Empty;
	[SerializeField]
	private int m_fontSize = 16;

	public string text
	{
		get { return m_text; }
		set
		{
			m_text = value ?? string.Empty;
			Measure();
		}
	}

	private void Measure()
	{
		string[] lines = s_tags.Replace(m_text, string.Empty).Split('\n');
		int longest = 0;
		foreach (string line in lines)
		{
			longest = Mathf.Max(longest, line.Length);
		}

		width = longest * m_fontSize;
		height = lines.Length * m_fontSize;
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : UIRect
{
	public int depth;

	[SerializeField]
	private float m_alpha = 1f;

	public override float alpha
	{
		get { return m_alpha; }
		set { m_alpha = Mathf.Clamp01(value); }
	}
}

public class UIProgressBar : MonoBehaviour
{
	[SerializeField]
	private float m_value = 1f;

	/// <summary>Kept within 0..1.</summary>
	public float value
	{
		get { return m_value; }
		set { m_value = Mathf.Clamp01(value); }
	}
}

public class UISlider : UIProgressBar
{
}

public class UIInput : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField]
	private string m_value = string.Empty;

	/// <summary>A new text runs onChange.</summary>
	public string value
	{
		get { return m_value; }
		set
		{
			value = value ?? string.Empty;
			if (m_value == value)
			{
				return;
			}

			m_value = value;
			EventDelegate.Execute(onChange);
		}
	}
}

/// <summary>Lays its children out in a row of cells, in child order; inactive children take no cell.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	/// <summary>Set it to lay out again on the grid's next Update.</summary>
	public bool repositionNow;

	private void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	/// <summary>The n-th active child goes to x = cellWidth * n, y = 0.</summary>
	public void Reposition()
	{
		int cell = 0;
		foreach (Transform child in transform)
		{
			if (child.gameObject.activeSelf)
			{
				child.localPosition = new Vector3(cellWidth * cell++, 0f, child.localPosition.z);
			}
		}
	}
}

/// <summary>Nothing is dragged or shown scrolled in the stand-in: there is no scroll position to set.</summary>
public class UIScrollView : MonoBehaviour
{
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
	}
}
