using UnityEngine;

/// <summary>
/// The game's wrap content: its children are the list's row objects, reused for the data. It keeps
/// the data and calls onInitializeItem for each row, with the row's data index and data (null past
/// the end, where the callback hides the row). Nothing scrolls in it, so the rows show the data from
/// its start; they are drawn again when the data or the count changes, and at Start.
/// </summary>
public class UIWrapContentEx : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex, object data);

	public OnInitializeItem onInitializeItem;

	private object[] m_datas = new object[0];
	private int m_totalDataCount;

	public int totalDataCount
	{
		get { return m_totalDataCount; }
		set
		{
			m_totalDataCount = value;
			WrapContent();
		}
	}

	public void SetDatas(object[] datas, bool keepPosition)
	{
		m_datas = datas;
		totalDataCount = datas.Length;
	}

	private void Start()
	{
		WrapContent();
	}

	private void WrapContent()
	{
		if (onInitializeItem == null)
			return;

		for (int i = 0; i < transform.childCount; i++)
			onInitializeItem(transform.GetChild(i).gameObject, i, i, i < m_totalDataCount ? m_datas[i] : null);
	}
}
