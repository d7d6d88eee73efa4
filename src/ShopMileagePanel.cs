/*
 * Shows the shop mileage gauge and claims mileage rewards. SetInfo reads the current point and
 * step from ShopDataManager and redraws the labels, mark positions, slider, reward button state
 * and reward icons, scaling everything against the MileageTable entry for the max step set in
 * FormulaTable. The reward button sends a request; on success the new point and step are stored,
 * the panel is redrawn, and a mailbox reward is queued. ShowRewardMileage then shows queued
 * rewards one popup at a time, each close event calling it again, and when the queue is empty
 * CheckAllMileageNotice compares the old and new values to decide on a final notice.
 */
using Assets.Script.Engine;
using ServerLibrary;
using ServerLibrary.Packets;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 상점 마일리지 패널 스크립트
/// </summary>

public class ShopMileagePanel : MonoBehaviour
{
	/// <summary>
	/// One entry per reward step: index i belongs to step i + 1.
	/// </summary>
	[System.Serializable]
	public struct RewardGaugeMark
	{
		public GameObject Mark;
		public GameObject RewardIcon;

		public UILabel pointLabel;
	}

	[SerializeField]
	private UIButton m_mileageRewardButton;             // 마일리지 보상 버튼

	[SerializeField]
	private UIButton m_helpButton;                      // 도움말 버튼

	[SerializeField]
	private RewardGaugeMark[] m_rewardGaugeMarks;       // 마일리지 구성 요소
	
	[SerializeField]
	private UISlider m_gaugeSlier;						// 게이지 바

	[SerializeField]
	private UILabel m_currentMileageLabel;				// 현재 마일리지

	[SerializeField]
	private MileageRewardPopup m_mileageRewardPopup;	// 마일리지 팝업

	/// <summary>
	/// Drained one entry at a time by ShowRewardMileage.
	/// </summary>
	private Queue<RewardInfo> m_rewardElements = new Queue<RewardInfo>();

	public void SetReweardItems(Queue<RewardInfo> rewardInfos)
	{
		// Stores the caller's queue object itself, so the later Clear and Dequeue calls change
		// that same queue.
		this.m_rewardElements = rewardInfos;
	}

	/// <summary>
	/// 데이터 세팅
	/// </summary>
	/// <param name="tabIndex"></param>
	public void SetInfo(int tabIndex)
	{
		int currentPoint = ShopDataManager.GetMileagePoint();
		int currentStep = ShopDataManager.GetMileageStep();

		// Only the first three step labels are filled here, so m_rewardGaugeMarks needs at least
		// three entries.
		for (int i = 0; i < 3; ++i)
		{
			int currentStepTemp = i + 1;

			MileageTable.MileageInfo mileageInfo = MileageTable.Get(currentStepTemp);

			// "##,##0" groups thousands, e.g. 12345 becomes "12,345" and 0 becomes "0".
			this.m_rewardGaugeMarks[i].pointLabel.text = mileageInfo.m_mileagePoint.ToString("##,##0");
		}
		
		this.m_currentMileageLabel.text = currentPoint.ToString("##,##0");
		
		this.SetMileageGaugePosition();

		this.SetMileageSlider();

		this.SetMileageRewardButton();

		this.SetMileageRewardIcon();
	}

	/// <summary>
	/// 게이지바 조정
	/// </summary>
	private void SetMileageSlider()
	{
		// Fill is current point over the max step's point, e.g. 1500 of 3000 gives 0.5; points
		// above the max give a value above 1, which is passed on as is.
		int maxStep = FormulaTable.Get(FormulaDataTitle.Max_Mileage_RewardStep).Value;

		float maxMileagePoint = MileageTable.Get(maxStep).m_mileagePoint;

		float currentMileagePoint = ShopDataManager.GetMileagePoint();

		this.m_gaugeSlier.value = currentMileagePoint / maxMileagePoint;
	}

	/// <summary>
	/// 보상 아이콘의 위치를 재정렬해준다
	/// </summary>
	private void SetMileageGaugePosition()
	{
		int maxStep = FormulaTable.Get(FormulaDataTitle.Max_Mileage_RewardStep).Value;

		float maxMileagePoint = MileageTable.Get(maxStep).m_mileagePoint;

		float localX = this.m_gaugeSlier.gameObject.transform.localPosition.x;

		// Marks are spread over 600 local units starting at the slider's x position.
		float wideValue = 600;

		for ( int i = 0; i < maxStep; ++i )
		{
			int currentStep = i + 1;

			MileageTable.MileageInfo mileageInfo = MileageTable.Get( currentStep );

			// For example, a step at 1000 points with a max of 3000 is placed 200 units right of
			// the slider.
			float percentage = wideValue * mileageInfo.m_mileagePoint / maxMileagePoint;

			// Needs at least maxStep entries in m_rewardGaugeMarks.
			GameObject mark = this.m_rewardGaugeMarks[i].Mark;

			mark.transform.localPosition = new Vector3( localX + percentage , mark.transform.localPosition.y , mark.transform.localPosition.z );
		}
	}

	/// <summary>
	/// 마일리지 보상 버튼 상태변경 함수
	/// </summary>
	private void SetMileageRewardButton()
	{
		if (this.IsMileageRewardPossible())
		{
			this.m_mileageRewardButton.isEnabled = true;
		}
		else
		{
			this.m_mileageRewardButton.isEnabled = false;
		}
	}

	/// <summary>
	/// An icon shows only for steps the points already reach but whose step number is above the
	/// claimed step, e.g. 2500 points, step 1 and thresholds 1000/2000/3000 light only step 2.
	/// </summary>
	private void SetMileageRewardIcon()
	{
		int currentPoint = ShopDataManager.GetMileagePoint();
		int currentStep = ShopDataManager.GetMileageStep();

		int maxStep = FormulaTable.Get(FormulaDataTitle.Max_Mileage_RewardStep).Value;
		for (int i = 0; i < maxStep; ++i)
		{
			int tempCurrentStep = i + 1;
			MileageTable.MileageInfo mileageInfo = MileageTable.Get(tempCurrentStep);

			if (currentPoint >= mileageInfo.m_mileagePoint)
			{
				if (currentStep < tempCurrentStep)
				{
					this.m_rewardGaugeMarks[i].RewardIcon.SetActive(true);
				}
				else
				{
					this.m_rewardGaugeMarks[i].RewardIcon.SetActive(false);
				}
			}
			else
			{
				this.m_rewardGaugeMarks[i].RewardIcon.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Only the next step is checked: true when the claimed step is below the max and the points
	/// reach the next threshold.
	/// </summary>
	private bool IsMileageRewardPossible()
	{
		int currentPoint = ShopDataManager.GetMileagePoint();
		int currentStep = ShopDataManager.GetMileageStep();

		// 보상 단계를 넘어섰다면, false
		if (currentStep >= FormulaTable.Get(FormulaDataTitle.Max_Mileage_RewardStep).Value)
			return false;

		int nextStep = currentStep + 1;

		MileageTable.MileageInfo mileageInfo = MileageTable.Get(nextStep);

		// 보상 시작
		if (currentPoint >= mileageInfo.m_mileagePoint)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 도움말 팝업창 여는 함수
	/// </summary>
	private void OpenQuestionInfoDialog()
	{
		Engine.Instance.UIContainer.CreateHelpDialog(
			HelpType.Help_Mileage,
			SubHelpType.Help_Mileage_1,
			null);
	}

	#region Button Event
	/// <summary>
	/// 마일리지 보상 버튼 이벤트
	/// </summary>
	/// <param name="gameObject"></param>
	public void OnMileageRewardButton(GameObject gameObject)
	{
		// Acts only for the mileage reward button and only while a reward is claimable.
		if (gameObject == this.m_mileageRewardButton.gameObject)
		{
			if (this.IsMileageRewardPossible())
			{
				this.SendMileageRewardPacket();
			}
		}
	}

	/// <summary>
	/// 마일리지 보상 리스트를 보여주는 함수
	/// </summary>
	/// <param name="gameObejct"></param>
	public void OnMileageRewardListButton(GameObject gameObejct)
	{
		// The popup opens only if it is hidden, so repeated presses do not reopen it.
		if (!this.m_mileageRewardPopup.gameObject.activeSelf)
		{
			this.m_mileageRewardPopup.gameObject.SetActive(true);
			this.m_mileageRewardPopup.OpenDialog();
		}
	}

	/// <summary>
	/// 보상 리스트 보여주는 함수 - 마우스 클릭 이벤트
	/// </summary>
	public void OnMileageRewardListButtonPress()
	{
		if (!this.m_mileageRewardPopup.gameObject.activeSelf)
		{
			this.m_mileageRewardPopup.gameObject.SetActive(true);
			this.m_mileageRewardPopup.OpenDialog();
		}
	}

	/// <summary>
	/// 보상 리스트를 끄는 함수 - 마우스 클릭 이벤트
	/// </summary>
	public void OnMileageRewardListButtonRelease()
	{
		// Pairs with the press handler, so the list stays visible only while it is held.
		if (this.m_mileageRewardPopup.gameObject.activeSelf)
		{
			this.m_mileageRewardPopup.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 도움말 버튼 이벤트
	/// </summary>
	/// <param name="gameObject"></param>
	public void OnQuestionButton(GameObject gameObject)
	{
		if (gameObject == this.m_helpButton.gameObject)
		{
			this.OpenQuestionInfoDialog();
		}
	}
	#endregion Button Event

	/// <summary>
	/// 보상 수령 패킷 전송 함수
	/// </summary>
	private void SendMileageRewardPacket()
	{
		// Blocks input for up to 3 seconds while the request is out.
		Engine.Instance.UIContainer.BlockScreen(false, 3.0f);

		MileageRewardRequestPacket packet = new MileageRewardRequestPacket();

		PacketBoomerangForGameServer<MileageRewardRequestPacket, MileageRewardConfirmPacket> rewardPB = new PacketBoomerangForGameServer<MileageRewardRequestPacket,
		MileageRewardConfirmPacket>(packet, UIStringDatas.GetStringData(UIStringDatas.StringData.ServerConnectingFailed),
		UIStringDatas.GetStringData(UIStringDatas.StringData.ServerNotResponse),
		UIStringDatas.GetStringData(UIStringDatas.StringData.Failed));

		this.StartCoroutine(rewardPB.Go(this, ReceiveMileageRewardPacket, true, FailMileageRewardPacket));
	}

	/// <summary>
	/// 보상 수령 패킷 수신 처리 함수 - 패킷 타입에 뷰가 갱신됨.
	/// </summary>
	/// <param name="packet"></param>
	private void ReceiveMileageRewardPacket(MileageRewardConfirmPacket packet)
	{
		Engine.Instance.UIContainer.DisableDimmer();

		if (packet.IsSuccess)
		{
			//TabButton에 마일리지 뷰를 갱신하기 위해서 필요함
			ShopDataManager.SetMileageInfo(packet.MileagePoint, packet.MileageRewardStep);
			// The panel is redrawn from the stored values before the rewards are shown.
			this.SetInfo(tabIndex: 0);

			// The queue is emptied first, so only this reply's rewards are shown.
			this.m_rewardElements.Clear();
			
			if (packet.MailBoxInfos.Length > 0)
			{
				// The mailbox reward carries the count of mail entries, and the mailbox manager is
				// refreshed with them.
				RewardInfo tempReward = new RewardInfo(RewardType.RewardMailBox, packet.MailBoxInfos.Length);
				Engine.Instance.MailBoxManager.Refresh(packet.MailBoxInfos);
				this.m_rewardElements.Enqueue(tempReward);
			}

			this.ShowRewardMileage();
		}
		else
		{
			Debug.Log("MileageRewardConfirmPacket : Success : false");
		}
	}

	/// <summary>
	/// 보상 수령 패킷 보내는 도중 실패했을 경우 - 블럭을 풀고 다시 시도하는 것은 PacketBoomerang 참조
	/// </summary>
	/// <param name="packet"></param>
	private void FailMileageRewardPacket(PacketBoomerangResult packet)
	{
		Engine.Instance.UIContainer.DisableDimmer();

		Debug.Log("MileageRewardConfirmPacket : Fail");
	}

	/// <summary>
	/// 보상 수령 패킷 수신 결과에 따른 보상 아이템을 보여주는 함수
	/// </summary>
	private void ShowRewardMileage()
	{
		// An empty queue ends the chain and moves on to the summary notice.
		if (this.m_rewardElements.Count == 0)
		{
			this.CheckAllMileageNotice();
			return;
		}

		RewardInfo tempReward = this.m_rewardElements.Dequeue();

		if (tempReward.RewardType == RewardType.RewardMailBox)
		{
			NoticeWindow popup = Engine.Instance.UIContainer.CreateRewardNotice(tempReward);
			// Closing each popup calls this method again, so the rewards appear one after another.
			popup.DestroyComplete += ShowRewardMileage;
		}
		else
		{
			ItemRewardCompleteDialog itemDB = Engine.Instance.UIContainer.CreateItemRewardCompleteDialog(GetItemCause.Buy, tempReward,null,null);
			itemDB.OnDispose += ShowRewardMileage;
		}
	}

	/// <summary>
	/// 마일리지 보상 수령 패킷시 마지막 수령되는 패킷을 확인
	/// </summary>
	private void CheckAllMileageNotice()
	{
		int currentPoint = ShopDataManager.GetMileagePoint();
		int currentStep = ShopDataManager.GetMileageStep();

		int oldStep = ShopDataManager.GetOldMileageStep();
		int oldPoint = ShopDataManager.GetOldMileagePoint();

		int maxStep = FormulaTable.Get(FormulaDataTitle.Max_Mileage_RewardStep).Value;

		// Skips the notice when the points did not change or when either value is -1.
		if (currentPoint == oldPoint || currentPoint == -1 || oldPoint == -1)
		{
			return;
		}

		MileageTable.MileageInfo maxMileage = MileageTable.Get(maxStep);
		string strRewardStep = string.Empty;
		string strNoticeString = UIStringDatas.GetStringData(UIStringDatas.StringData.MileageRewardStepInformation4);

		// Only when the old points reached the max threshold and the step went down, the notice
		// lists every step the current points reach, e.g. 2500 points with thresholds
		// 1000/2000/3000 give "1, 2".
		if (oldPoint >= maxMileage.m_mileagePoint && currentStep < oldStep)
		{
			for (int i = 0; i < maxStep; ++i)
			{
				int tempCurrentStep = i + 1;
				maxMileage = MileageTable.Get(tempCurrentStep);

				if (currentPoint >= maxMileage.m_mileagePoint)
				{
					if (tempCurrentStep == 1)
					{
						strRewardStep = "1";
					}
					else
					{
						strRewardStep += ", " + tempCurrentStep.ToString();
					}
				}
			}

			if (strRewardStep == string.Empty)
			{
				return;
			}

			string resultString = string.Format(strNoticeString, strRewardStep);

			// The notice closes on a 1.5 second timer.
			Engine.Instance.UIContainer.CreateNotice(true, resultString, null, string.Empty, NoticeWindow.CloseType.Timer, 1.5f);
		}
	}
}
