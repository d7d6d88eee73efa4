/*
 * Drives the boot screen's UI. ChangeState records the state, switches which panels and progress
 * widgets are visible for it, and then sets the login buttons for that state. Clicks reach
 * OnButtonClick, which matches the clicked GameObject against the button fields and raises the
 * matching Action; the owner must assign those Actions for a click to do anything. Loading
 * progress, the agreement toggles and the PC ID field update labels, the bar and button
 * enablement. Dialogs, the event pop-up and the cartoon cut scene are instantiated from prefabs as
 * children of this transform.
 */
using System;
using UnityEngine;
using Lobby;
using Assets.Script.Patch;
using ServerLibrary.Packets;
using Caltevia.OpenID.Unity;
using Assets.Script.Engine;

public class BootingSceneUI : MonoBehaviour
{
	/// <summary>
	/// Each value picks one layout in ChangeState. LoginGamecenter also makes an analytics call,
	/// and LoginPc fills the account labels. Guest has no case there, so it only changes m_state
	/// and the login buttons, and the panels keep their previous visibility.
	/// </summary>
	public enum State
	{
		Logo,
		Agree,
		ProgressBar,
		LoginPc,
		LoginGoogle,
		LoginGamecenter,
		Guest,
		OnlyBackGround,
		Empty
	}

	public LogoScene m_logoScene;
	public UIProgressBar m_progress;
	public Transform m_progressLight;
	public GameObject m_titleContainer;

	[Header("Dialog Prefabs")]
	public NormalDialog m_dialogPrefeb;
	public EventPopUp m_eventPopUpPrefeb;
	[SerializeField]
	private CartoonCutScene m_cartoonCutScenePrefab;

	[Space]
	public UILabel m_loadingStatusLabel;
	public UILabel m_progressPercentLabel;
	public UILabel m_versionLabel;
	public UIInput m_pcVersionLoginID;

	[Header("Login Buttons")]
	public UIButton m_facebookLoginButton;
	public UIButton m_googleLoginButton;
	public UIButton m_gamecenterLoginButton;
	public UIButton m_guestLoginButton;

	public UIButton m_agreementButton;
	public UIButton m_touchScreenButton;
	public UIButton m_pcVersionLoginButton;
	[SerializeField]
	private UIButton m_telraNixLoginButton;

	[Space]
	public UIToggle m_agreeToggle0;
	public UIToggle m_agreeToggle1;
	public UIToggle m_agreeToggle2;
	public UIToggle m_agreeToggle3;
	public UIToggle m_agreeToggle4;
	public UIToggle m_agreeToggle5;
	public UIToggle m_allAgreeToggle;


	/// <summary>
	/// Four entries, written by OnToggleStateChange from toggles 0, 1, 2 and 4, in that order.
	/// </summary>
	[HideInInspector]
	public bool[] m_agreeState = new bool[4];
	public GameObject m_resourceLodinGameObject;
	public GameObject m_agreementGameObject;

	public GameObject m_BackgroundGameObject;
	public GameObject m_agreementModalGameObject;

	// event
	public Action OnGoogleButtonClickEvent;
	public Action OnGamecenterButtonClickEvent;
	public Action OnTelraNixButtonClickEvent;
	public Action OnFaceBookButtonClickEvent;

	public Action OnGuestLoginButtonClickEvent;
	public Action OnAgreeButonClickEvent;
	public Action OnScreenTouchButtonClickEvent;
	public Action<string> OnPcVersionLoginButtonClickEvent;
	public Action OnGuestVersionLoginButtonClickEvent;

	public UILabel m_pcAccauntLabel;
	public UILabel m_pcAccauntButtonLabel;

	private EventPopUp m_eventPopUp;

	private CartoonCutScene m_cartoonCutScene;

	/// <summary>
	/// Full travel of the progress light along x. ProgressUpdate places the light at this value
	/// times the progress fraction.
	/// </summary>
	[SerializeField]
	private int lightSettingPosition;

	/// <summary>
	/// Only ChangeState writes this; CurrentState exposes it read-only.
	/// </summary>
	private State m_state;

	public State CurrentState
	{
		get { return m_state; }
	}

	/// <summary>
	/// Clears all six agreement toggles and disables the PC login button until OnInputChange sees a
	/// long enough ID.
	/// </summary>
	private void Start()
	{
		m_agreeToggle0.value = false;
		m_agreeToggle1.value = false;
		m_agreeToggle2.value = false;
		m_agreeToggle3.value = false;
		m_agreeToggle4.value = false;
		m_agreeToggle5.value = false;
		m_pcVersionLoginButton.isEnabled = false;
		m_versionLabel.text = "Ver : " + ExecuteVersion.GetVersionString();
	}

	/// <summary>
	/// Only ProgressBar shows the bar and its two labels, and only Logo hides the background.
	/// SetLoginButtons runs after the switch for every state, including Guest, which has no case.
	/// </summary>
	public void ChangeState(State state)
	{
		m_state = state;

		switch (state)
		{
			case State.Logo:
				m_logoScene.gameObject.SetActive(true);
				m_agreementGameObject.gameObject.SetActive(false);

				m_resourceLodinGameObject.SetActive(false);
				m_BackgroundGameObject.SetActive(false);

				m_progress.gameObject.SetActive(false);
				m_loadingStatusLabel.gameObject.SetActive(false);
				m_progressPercentLabel.gameObject.SetActive(false);
				break;
			case State.Agree:
				m_logoScene.gameObject.SetActive(false);
				m_agreementGameObject.gameObject.SetActive(true);

				m_resourceLodinGameObject.SetActive(false);
				m_BackgroundGameObject.SetActive(true);

				m_progress.gameObject.SetActive(false);
				m_loadingStatusLabel.gameObject.SetActive(false);
				m_progressPercentLabel.gameObject.SetActive(false);
				break;
			case State.OnlyBackGround:
				m_logoScene.gameObject.SetActive(false);
				m_agreementGameObject.gameObject.SetActive(false);

				m_resourceLodinGameObject.SetActive(false);
				m_BackgroundGameObject.SetActive(true);

				m_progress.gameObject.SetActive(false);
				m_loadingStatusLabel.gameObject.SetActive(false);
				m_progressPercentLabel.gameObject.SetActive(false);
				break;
			case State.ProgressBar:
				m_logoScene.gameObject.SetActive(false);
				m_agreementGameObject.gameObject.SetActive(false);

				m_resourceLodinGameObject.SetActive(true);
				m_BackgroundGameObject.SetActive(true);

				m_progress.gameObject.SetActive(true);
				m_loadingStatusLabel.gameObject.SetActive(true);
				m_progressPercentLabel.gameObject.SetActive(true);

				break;
			case State.LoginGoogle:
				m_logoScene.gameObject.SetActive(false);
				m_agreementGameObject.gameObject.SetActive(false);

				m_resourceLodinGameObject.SetActive(true);
				m_BackgroundGameObject.SetActive(true);

				m_progress.gameObject.SetActive(false);
				m_loadingStatusLabel.gameObject.SetActive(false);
				m_progressPercentLabel.gameObject.SetActive(false);

				break;
			case State.LoginGamecenter:
				// LogoutIosGamecenterCancel is called on the analytics singleton each time this
				// state is entered, before the layout is set.
				SingletonMonoBehaviour<Assets.Script.AnalyticsSingleton>.Instance.LogoutIosGamecenterCancel();

				m_logoScene.gameObject.SetActive(false);
				m_agreementGameObject.gameObject.SetActive(false);

				m_resourceLodinGameObject.SetActive(true);
				m_BackgroundGameObject.SetActive(true);

				m_progress.gameObject.SetActive(false);
				m_loadingStatusLabel.gameObject.SetActive(false);
				m_progressPercentLabel.gameObject.SetActive(false);
				break;
			case State.LoginPc:
				// The account labels are refilled from SystemMessage on every entry into LoginPc.
				m_pcAccauntLabel.text = SystemMessage.Get(SystemMessage.Key.NoticeId);
				m_pcAccauntButtonLabel.text = SystemMessage.Get(SystemMessage.Key.TrunkServerButton);
				m_logoScene.gameObject.SetActive(false);
				m_agreementGameObject.gameObject.SetActive(false);

				m_resourceLodinGameObject.SetActive(true);
				m_BackgroundGameObject.SetActive(true);

				m_progress.gameObject.SetActive(false);
				m_loadingStatusLabel.gameObject.SetActive(false);
				m_progressPercentLabel.gameObject.SetActive(false);
				break;
			case State.Empty:
				m_logoScene.gameObject.SetActive(false);
				m_agreementGameObject.gameObject.SetActive(false);

				m_resourceLodinGameObject.SetActive(false);
				m_BackgroundGameObject.SetActive(true);

				m_progress.gameObject.SetActive(false);
				m_loadingStatusLabel.gameObject.SetActive(false);
				m_progressPercentLabel.gameObject.SetActive(false);

				m_progress.gameObject.SetActive(false);
				m_loadingStatusLabel.gameObject.SetActive(false);
				break;
		}

		SetLoginButtons(state);
	}

	/// <summary>
	/// The ID field and PC login button show only in LoginPc, and the TelraNix button only in
	/// LoginGoogle or LoginGamecenter; the other login buttons are always hidden.
	/// </summary>
	private void SetLoginButtons(State state)
	{
		m_pcVersionLoginID.gameObject.SetActive(state == State.LoginPc);
		m_pcVersionLoginButton.gameObject.SetActive(state == State.LoginPc);
		m_googleLoginButton.gameObject.SetActive(false);
		m_gamecenterLoginButton.gameObject.SetActive(false);
		m_telraNixLoginButton.gameObject.SetActive(state == State.LoginGoogle || state == State.LoginGamecenter);
		m_facebookLoginButton.gameObject.SetActive(false);
		m_guestLoginButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// value is a 0 to 1 fraction. For example, 0.5 gives "50%", a half-full bar and the light at
	/// lightSettingPosition * 0.5. The percent is truncated, so 0.999 shows "99%". The light shows
	/// only between 0.025 and 0.975, which hides it at the bar's ends.
	/// </summary>
	public void ProgressUpdate(string loadingTip, float value)
	{
		m_loadingStatusLabel.text = loadingTip;
		string message = (int)(value * 100) + "%";
		m_progressPercentLabel.text = message;
		m_progress.value = value;
		m_progressLight.gameObject.SetActive(value >= 0.025f && value <= 0.975f);
		m_progressLight.localPosition = new Vector3(lightSettingPosition * value, 0.0f, 0.0f);
	}

	/// <summary>
	/// target is not read, so AllAgreeButtonClick can pass null to resync m_agreeState.
	/// </summary>
	public void OnToggleStateChange(GameObject target)
	{
		m_agreeState[0] = m_agreeToggle0.value;
		m_agreeState[1] = m_agreeToggle1.value;
		m_agreeState[2] = m_agreeToggle2.value;
		m_agreeState[3] = m_agreeToggle4.value;
	}

	/// <summary>
	/// Checking the all-agree toggle sets toggles 0, 1, 2 and 4, while unchecking clears all six.
	/// OnToggleStateChange then copies the new values into m_agreeState.
	/// </summary>
	public void AllAgreeButtonClick()
	{
		if (m_allAgreeToggle.value)
		{
			m_agreeToggle0.value = true;
			m_agreeToggle1.value = true;
			m_agreeToggle2.value = true;
			m_agreeToggle4.value = true;
		}
		else
		{
			m_agreeToggle0.value = false;
			m_agreeToggle1.value = false;
			m_agreeToggle2.value = false;
			m_agreeToggle3.value = false;
			m_agreeToggle4.value = false;
			m_agreeToggle5.value = false;
		}
		OnToggleStateChange(null);
	}

	public void OnInputChange()
	{
		// The button is enabled only when the ID has at least two characters. For example, "a"
		// keeps it disabled and "ab" enables it.
		m_pcVersionLoginButton.isEnabled = (m_pcVersionLoginID.value.Length > 1);
	}

	/// <summary>
	/// The Google and Game Center checks are separate if blocks. The remaining buttons form one
	/// else-if chain that starts at TelraNix, so at most one of them fires per click. Each Action
	/// is raised only when it is set.
	/// </summary>
	public void OnButtonClick(GameObject target)
	{
		if (target == m_googleLoginButton.gameObject)
		{
			if (OnGoogleButtonClickEvent != null)
				OnGoogleButtonClickEvent();
			Util.DevLog("Click");
		}

		if (target == m_gamecenterLoginButton.gameObject)
		{
			if (OnGamecenterButtonClickEvent != null)
				OnGamecenterButtonClickEvent();

			Util.DevLog("Click");
		}

		if (target == m_telraNixLoginButton.gameObject)
		{
			if (OnTelraNixButtonClickEvent != null)
				OnTelraNixButtonClickEvent();
		}
		else if (target == m_facebookLoginButton.gameObject)
		{
			if (OnFaceBookButtonClickEvent != null)
				OnFaceBookButtonClickEvent();

			Util.DevLog("Click");
		}
		else if (target == m_guestLoginButton.gameObject)
		{
			if (OnGuestLoginButtonClickEvent != null)
				OnGuestLoginButtonClickEvent();
			Util.DevLog("Click");
		}
		else if (target == m_agreementButton.gameObject)
		{
			if (OnAgreeButonClickEvent != null)
			{
				OnAgreeButonClickEvent();
				// The agreement modal opens only when a handler for the agree button is assigned.
				m_agreementModalGameObject.SetActive(true);
			}
		}
		else if (target == m_touchScreenButton.gameObject)
		{
			Util.DevLogFormat("OnScreenTouchButtonClickEvent : {0}", target.name);

			if (OnScreenTouchButtonClickEvent != null)
				OnScreenTouchButtonClickEvent();
		}
		else if (target == m_pcVersionLoginButton.gameObject)
		{
			// The handler receives the ID field's text exactly as typed.
			if (OnPcVersionLoginButtonClickEvent != null)
				OnPcVersionLoginButtonClickEvent(m_pcVersionLoginID.value);
		}
	}

	/// <summary>
	/// Both public overloads route to the private CreateDialog. This one makes a dialog without
	/// cancel and with no cancel callback.
	/// </summary>
	public NormalDialog CreateDialog(int index, string _title, string _confirmButtonStr, string _infoStr, Action onConfirmAction = null)
	{
		return CreateDialog(index, _title, _confirmButtonStr, _infoStr, false, onConfirmAction, null);
	}

	public NormalDialog CreateCancelableDialog(int index, string _title, string _confirmButtonStr, string _infoStr, Action onConfirmAction = null, Action onCancel = null)
	{
		return CreateDialog(index, _title, _confirmButtonStr, _infoStr, true, onConfirmAction, onCancel);
	}

	/// <summary>
	/// Instantiates the dialog prefab under this transform at unit scale and fills it through
	/// setData with a fixed -1 as the fifth argument. It subscribes only the callbacks that are
	/// non-null and returns the dialog to the caller.
	/// </summary>
	private NormalDialog CreateDialog(int index, string _title, string _confirmButtonStr, string _infoStr, bool canCancel, Action onConfirmAction, Action onCancel)
	{
		NormalDialog dialog = Instantiate(m_dialogPrefeb);
		dialog.transform.parent = this.transform;
		dialog.transform.localScale = Vector3.one;
		dialog.setData(index, _title, _confirmButtonStr, _infoStr, -1, canCancel);
		if (onConfirmAction != null)
			dialog.OnConfirm += onConfirmAction;

		if (onCancel != null)
		{
			dialog.OnCancel += onCancel;
		}
		return dialog;
	}

	/// <summary>
	/// Places a new event pop-up at this transform's origin with unit scale and keeps the reference
	/// in m_eventPopUp.
	/// </summary>
	public void CreateEventPopUp(Action webViewEvent, Action<bool> closeButtonEvent)
	{
		m_eventPopUp = Instantiate(m_eventPopUpPrefeb);
		m_eventPopUp.transform.parent = transform;
		m_eventPopUp.transform.localScale = Vector3.one;
		m_eventPopUp.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// The new cut scene is kept in m_cartoonCutScene for SetCartoonCutsceneGauge and
	/// DestroyCartoonCutScene.
	/// </summary>
	public void CreateCartoonCutScene()
	{
		m_cartoonCutScene = Instantiate(m_cartoonCutScenePrefab);
		m_cartoonCutScene.transform.parent = transform;
		m_cartoonCutScene.transform.localScale = Vector3.one;
		m_cartoonCutScene.transform.localPosition = Vector3.zero;
	}

	public void DestroyCartoonCutScene()
	{
		Destroy(m_cartoonCutScene.gameObject);
	}

	/// <summary>
	/// Does nothing before a cut scene is created. Through Unity's overloaded null check, it also
	/// does nothing once the cut scene has been destroyed.
	/// </summary>
	public void SetCartoonCutsceneGauge(string stateInfo, float value)
	{
		if (m_cartoonCutScene != null)
		{
			m_cartoonCutScene.SetStateInformation(stateInfo, value);
		}
	}

	public void ShowTitle(bool isShow)
	{
		m_titleContainer.SetActive(isShow);
	}
}
