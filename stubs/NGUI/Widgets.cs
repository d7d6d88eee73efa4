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
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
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
/// style tags such as [FF7900FF], [-], [b] not counted) x fontSize, height = lines x fontSize.
/// </summary>
public class UILabel : UIWidget
{
	private static readonly Regex s_tags = new Regex(@"\[(?:[0-9A-Fa-f]{6}(?:[0-9A-Fa-f]{2})?|-|/?(?:b|i|u|s|c|sub|sup|url(?:=[^\]]*)?))\]");

	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);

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

	public int fontSize
	{
		get { return m_fontSize; }
		set
		{
			m_fontSize = value;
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
	public static UIInput current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField]
	private string m_value = string.Empty;

	/// <summary>A new text runs onChange, with UIInput.current set to this field.</summary>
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
			UIInput previous = current;
			current = this;
			try
			{
				EventDelegate.Execute(onChange);
			}
			finally
			{
				current = previous;
			}
		}
	}
}

/// <summary>Lays its children out in cells, in child order; inactive children take no cell.</summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	/// <summary>Cells in a row (Horizontal) or column (Vertical) before the next one starts; 0 = one line.</summary>
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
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

	/// <summary>Horizontal: the n-th active child goes to (cellWidth * column, -cellHeight * row); Vertical swaps the two.</summary>
	public void Reposition()
	{
		int along = 0;
		int across = 0;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf)
			{
				continue;
			}

			float z = child.localPosition.z;
			if (arrangement == Arrangement.Horizontal)
			{
				child.localPosition = new Vector3(cellWidth * along, -cellHeight * across, z);
			}
			else
			{
				child.localPosition = new Vector3(cellWidth * across, -cellHeight * along, z);
			}

			if (++along >= maxPerLine && maxPerLine > 0)
			{
				along = 0;
				++across;
			}
		}
	}
}

/// <summary>Nothing is dragged in the stand-in: the scroll view keeps the relative position last set.</summary>
public class UIScrollView : MonoBehaviour
{
	/// <summary>0..1 on each axis; (0, 0) is the start of the content.</summary>
	public Vector2 dragAmount { get; private set; }

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		dragAmount = new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y));
	}
}
