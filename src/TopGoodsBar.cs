using System;
using UnityEngine;

/// <summary>
/// The bar across the top of a dialog: its title, the close button and the shop link.
/// </summary>
public class TopGoodsBar : MonoBehaviour
{
	public Action<int> GoShop;

	protected virtual void Update()
	{
	}

	public void SetData(string title, Action onClose, Action<int> goShop, Action onHelp, TopGoodsBarType type = TopGoodsBarType.NormalType)
	{
		throw new NotImplementedException();
	}

	public void SetEnableMailBox(bool enable)
	{
		throw new NotImplementedException();
	}
}
