using System;
using System.Collections;
using System.Net.Http;
using System.Threading.Tasks;
using Assets.Script;
using Assets.Script.Engine;
using Assets.Script.SocialPlatform;
using DividedDownload;
using UnityEngine;

/// <summary>
/// The start: the first scene's controller. It takes the booting screen through the logo, the terms
/// agreement, the download of the bundles every start needs (area 0 of the patch list the patch
/// server gives) and the TelraNix login, then hands over to the game's Engine.
/// </summary>
public class BootingSceneController : MonoBehaviour
{
	private static readonly HttpClient m_client = new HttpClient();

	public BootingSceneUI m_ui;
	/// <summary>
	/// The game's Engine, inactive in the scene until the player has logged in.
	/// </summary>
	public Engine m_engine;
	/// <summary>
	/// The game's first screen, the camp, inactive in the scene until the Engine starts.
	/// </summary>
	public CampFireHUDScene m_firstScreen;
	public string m_patchUrl;
	public float m_logoTime = 2f;

	private readonly DividedDownloadManager m_patch = new DividedDownloadManager();
	private bool m_agreed;

	/// <summary>
	/// The download's questions, asked through the booting screen's own dialogs with Retry only, as
	/// the patch list's is: the start cannot go on without the bundles.
	/// </summary>
	private class BootingQuery : WwwQueryForInGame
	{
		private readonly BootingSceneUI m_ui;

		public BootingQuery(BootingSceneUI ui) : base(null, null, null)
		{
			m_ui = ui;
		}

		protected override NormalDialog CreateCancelableDialog(int index, string _title, string _confirmButtonStr,
			string _infoStr, Action onConfirmAction = null, Action onCancel = null)
		{
			return m_ui.CreateDialog(index, _title, _confirmButtonStr, _infoStr, onConfirmAction);
		}
	}

	private void Start()
	{
		m_ui.OnAgreeButonClickEvent = OnAgree;
		m_ui.OnTelraNixButtonClickEvent = OnLogin;
		StartCoroutine(Boot());
	}

	private IEnumerator Boot()
	{
		m_ui.ShowTitle(false);
		m_ui.ChangeState(BootingSceneUI.State.Logo);
		yield return new WaitForSeconds(m_logoTime);

		m_ui.ShowTitle(true);
		m_ui.ChangeState(BootingSceneUI.State.Agree);
		while (!m_agreed)
		{
			yield return null;
		}

		m_ui.ChangeState(BootingSceneUI.State.ProgressBar);
		string tip = UIStringDatas.GetStringData(UIStringDatas.StringData.LoadingSceneTxt);
		m_ui.ProgressUpdate(tip, 0f);
		Task<string> patchList = null;
		while (patchList == null || !patchList.IsCompletedSuccessfully)
		{
			patchList = m_client.GetStringAsync(m_patchUrl + "patch.txt");
			while (!patchList.IsCompleted)
			{
				yield return null;
			}

			if (!patchList.IsCompletedSuccessfully)
			{
				bool retry = false;
				BootingDownloadQuery query = BootingPatchErrorMessage.ErrorCodeToQuery(DownloadErrorType.NoResponse);
				m_ui.CreateDialog(0, BootingDialogTitles.GetDownloadQueryString(query), SystemMessage.Get(SystemMessage.Key.Retry),
					BootingDialogMessages.GetDownloadQueryString(query, "patch.txt"), () => retry = true);
				while (!retry)
				{
					yield return null;
				}
			}
		}

		InstallState.SetPatchList(m_patchUrl, patchList.Result);
		m_patch.Download(new[] { 0 }, new BootingQuery(m_ui));
		while (!m_patch.IsIdle)
		{
			m_ui.ProgressUpdate(tip, m_patch.Progress);
			yield return null;
			m_patch.Update();
		}

		m_ui.ProgressUpdate(tip, 1f);
		m_ui.ChangeState(BootingSceneUI.State.LoginGoogle);
	}

	/// <summary>
	/// The agreement button goes on only once every term is agreed.
	/// </summary>
	private void OnAgree()
	{
		m_agreed = Array.TrueForAll(m_ui.m_agreeState, agreed => agreed);
	}

	private void OnLogin()
	{
		SingletonMonoBehaviour<AnalyticsSingleton>.Instance.LogIn(LoginType.TAIWAN_TELRANIX, OnLoginResult, false);
	}

	/// <summary>
	/// A failed login leaves the login button for another try. The camp gets the storage and the
	/// friend lists that its buttons open (the village, the character select, the missions and the
	/// attendance are parts of the game that this start does not hold).
	/// </summary>
	private void OnLoginResult(bool success)
	{
		if (success)
		{
			m_ui.ChangeState(BootingSceneUI.State.Empty);
			m_ui.gameObject.SetActive(false);
			m_engine.gameObject.SetActive(true);
			UIContainer uiContainer = m_engine.UIContainer;
			uiContainer.HudScene = m_firstScreen;
			m_firstScreen.OnStorageButtonClick = onClose => uiContainer.CreateStorageDialog(m_firstScreen.ShowSystemDialog, uiContainer.CreateShopDialog, onClose);
			m_firstScreen.OnCreateFriendListDialog = tabIndex => uiContainer.CreateFriendsListDialog(tabIndex, m_firstScreen.OnFriendListDialog);
			m_firstScreen.gameObject.SetActive(true);
			m_firstScreen.SetMyCampUI(true, null);
		}
	}
}
