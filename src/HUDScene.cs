using System;
using UnityEngine;

/// <summary>
/// Base of the heads-up screens that lie over a town or camp.
/// </summary>
public class HUDScene : MonoBehaviour
{
	protected VillageTypeTopGoodsBar m_villageTypeTopGoodsBar;

	public Assets.Script.VillageUI villageUI;

	public virtual void SetVisibleUI(bool val)
	{
		throw new NotImplementedException();
	}

	public void setNoticeLabel(int index, string text)
	{
		throw new NotImplementedException();
	}

	public void ShowSystemDialog(bool show)
	{
		throw new NotImplementedException();
	}
}
