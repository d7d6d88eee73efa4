using System;
using UnityEngine;

/// <summary>
/// The menu bar along the side of the town and camp screens.
/// </summary>
public class CommonMenuBar : MonoBehaviour
{
	public Action<int> OnChangeVillageDelegate;
	public GameObject ModalOfHudScene;
	public Action<int> OnCreateFriendListDialog;
	public Action onUseBuffEvent;
	public Action OnCreateTimeLimitDialog;
	public Action<int> OnCreateMissionDialog;
	public Action OnActionDialog;

	public bool isSlideIn { get { throw new NotImplementedException(); } }

	public void Initialize()
	{
		throw new NotImplementedException();
	}

	public void Show(bool show)
	{
		throw new NotImplementedException();
	}

	public void Slide(bool slideIn)
	{
		throw new NotImplementedException();
	}

	public void OnMissionsUpdated()
	{
		throw new NotImplementedException();
	}

	public void Invalidate()
	{
		throw new NotImplementedException();
	}
}
