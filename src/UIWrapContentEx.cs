using System;
using UnityEngine;

/// <summary>
/// The game's wrap content: keeps the list's data and calls onInitializeItem for each row shown.
/// </summary>
public class UIWrapContentEx : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex, object data);

	public OnInitializeItem onInitializeItem;

	public int totalDataCount
	{
		get { throw new NotImplementedException(); }
		set { throw new NotImplementedException(); }
	}

	public void SetDatas(object[] datas, bool keepPosition)
	{
		throw new NotImplementedException();
	}
}
