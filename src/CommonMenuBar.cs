using System;
using Assets.Script.Engine;
using UnityEngine;

/// <summary>
/// The menu bar along the side of the town and camp screens: its menu button slides the menu in and
/// out (the HUD's modal blocks the screen behind while it is in), each menu button slides it out
/// and runs its callback; it shows the village channel and a badge while a mission is complete.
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

	public UIButton m_menuButton;
	public GameObject m_menu;
	public UIButton m_villageButton;
	public UILabel m_villageLabel;
	public UIButton m_friendButton;
	public UIButton m_buffButton;
	public UIButton m_timeLimitButton;
	public UIButton m_missionButton;
	public GameObject m_missionBadge;
	public UIButton m_auctionButton;

	private bool m_isSlideIn = true;

	public bool isSlideIn { get { return m_isSlideIn; } }

	public void Initialize()
	{
		foreach (UIButton button in new[] { m_menuButton, m_villageButton, m_friendButton, m_buffButton, m_timeLimitButton, m_missionButton, m_auctionButton })
			UIEventListener.Get(button.gameObject).onClick = OnButtonClick;
		Slide(false);
		Invalidate();
	}

	public void Show(bool show)
	{
		gameObject.SetActive(show);
	}

	public void Slide(bool slideIn)
	{
		m_isSlideIn = slideIn;
		m_menu.SetActive(slideIn);
		ModalOfHudScene.SetActive(slideIn);
	}

	public void OnMissionsUpdated()
	{
		m_missionBadge.SetActive(Engine.Instance.MissionManager.HasCompletedMission());
	}

	public void Invalidate()
	{
		m_villageLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.Channel) + " " + Engine.Instance.VillageID;
		OnMissionsUpdated();
	}

	private void OnButtonClick(GameObject target)
	{
		if (target == m_menuButton.gameObject)
		{
			Slide(!m_isSlideIn);
			return;
		}

		Slide(false);
		if (target == m_villageButton.gameObject)
			OnChangeVillageDelegate(Engine.Instance.VillageID);
		else if (target == m_friendButton.gameObject)
			OnCreateFriendListDialog(0);
		else if (target == m_buffButton.gameObject)
			onUseBuffEvent();
		else if (target == m_timeLimitButton.gameObject)
			OnCreateTimeLimitDialog();
		else if (target == m_missionButton.gameObject)
			OnCreateMissionDialog(0);
		else if (target == m_auctionButton.gameObject)
			OnActionDialog();
	}
}
