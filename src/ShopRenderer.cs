using System;
using UnityEngine;

/// <summary>
/// One shop row; a click reports its item.
/// </summary>
public class ShopRenderer : MonoBehaviour
{
	public void SetData(WrapShopItemInfo info, bool highlight, Action<WrapShopItemInfo> onClick)
	{
		throw new NotImplementedException();
	}

	public void Dispose()
	{
		throw new NotImplementedException();
	}
}
