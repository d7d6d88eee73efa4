/*
 * Boot-screen tests that build the BootingSceneUI through BootingScene, drive it through
 * ChangeState, ProgressUpdate and simulated UICamera clicks, and assert which child objects are
 * active, what the labels read and which event handler fires. The first two tests work on the UI
 * alone. The third builds the whole controller against a local FileServer and follows it through
 * logo, terms, a failing then repaired bundle download, login and into the engine's camp screen,
 * where storage and friend buttons are tried.
 */
using System.Text;
using Lobby;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BootingTests : GameTest
{
	/// <summary>
	/// Builds a fresh boot UI and activates it, then advances one 0.1 s frame so its start-up code
	/// runs before any state is changed.
	/// </summary>
	private static BootingSceneUI Screen()
	{
		BootingSceneUI ui = BootingScene.BuildUI();
		ui.gameObject.SetActive(true);
		Host.Frame(0.1f);
		return ui;
	}

	[Fact]
	public void EachStateShowsItsPartsAndProgressShowsTipPercentAndBar()
	{
		BootingSceneUI ui = Screen();
		GameObject telraNix = Get<UIButton>(ui, "m_telraNixLoginButton").gameObject;
		Assert.Equal("Ver : 1.0.0", ui.m_versionLabel.text);

		ui.ChangeState(BootingSceneUI.State.Logo);
		Assert.True(ui.m_logoScene.gameObject.activeSelf);
		Assert.False(ui.m_agreementGameObject.activeSelf || ui.m_BackgroundGameObject.activeSelf || ui.m_progress.gameObject.activeSelf);
		ui.ChangeState(BootingSceneUI.State.Agree);
		Assert.True(ui.m_agreementGameObject.activeSelf && ui.m_BackgroundGameObject.activeSelf);
		Assert.False(ui.m_logoScene.gameObject.activeSelf);
		ui.ChangeState(BootingSceneUI.State.ProgressBar);
		Assert.True(ui.m_progress.gameObject.activeSelf && ui.m_loadingStatusLabel.gameObject.activeSelf && ui.m_resourceLodinGameObject.activeSelf);
		Assert.False(ui.m_agreementGameObject.activeSelf);

		// 0.256 is shown as "25%", so the percent label truncates rather than rounds.
		ui.ProgressUpdate("Loading", 0.256f);
		Assert.Equal("Loading", ui.m_loadingStatusLabel.text);
		Assert.Equal("25%", ui.m_progressPercentLabel.text);
		Assert.Equal(0.256f, ui.m_progress.value);
		Assert.True(ui.m_progressLight.gameObject.activeSelf);
		// The light's x is progress times lightSettingPosition, which BootingScene sets to 400:
		// 0.256 × 400 = 102.4.
		Assert.Equal(102.4f, ui.m_progressLight.localPosition.x, 3);
		ui.ProgressUpdate("Loading", 0.99f);
		// At 0.99 the light is hidden.
		Assert.False(ui.m_progressLight.gameObject.activeSelf);

		ui.ChangeState(BootingSceneUI.State.LoginPc);
		Assert.Equal("Log in with your account ID", ui.m_pcAccauntLabel.text);
		Assert.True(ui.m_pcVersionLoginID.gameObject.activeSelf && ui.m_pcVersionLoginButton.gameObject.activeSelf);
		Assert.False(ui.m_progress.gameObject.activeSelf || telraNix.activeSelf);
		ui.ChangeState(BootingSceneUI.State.LoginGoogle);
		Assert.True(telraNix.activeSelf);
		Assert.False(ui.m_pcVersionLoginButton.gameObject.activeSelf || ui.m_googleLoginButton.gameObject.activeSelf);
		ui.ChangeState(BootingSceneUI.State.Empty);
		Assert.True(ui.m_BackgroundGameObject.activeSelf);
		Assert.False(ui.m_resourceLodinGameObject.activeSelf || telraNix.activeSelf);
		Assert.Equal(BootingSceneUI.State.Empty, ui.CurrentState);
	}

	[Fact]
	public void TermsLoginButtonsDialogsAndCutSceneWorkAsWritten()
	{
		BootingSceneUI ui = Screen();
		ui.ChangeState(BootingSceneUI.State.Agree);
		UICamera.Click(ui.m_agreeToggle1.gameObject);
		UICamera.Click(ui.m_agreeToggle4.gameObject);
		// The test expects clicks on m_agreeToggle1 and m_agreeToggle4 to mark the second and
		// fourth entries of m_agreeState.
		Assert.Equal(new[] { false, true, false, true }, ui.m_agreeState);
		UICamera.Click(ui.m_allAgreeToggle.gameObject);
		Assert.Equal(new[] { true, true, true, true }, ui.m_agreeState);
		// All-agree fills m_agreeState, yet m_agreeToggle3 still reads false.
		Assert.False(ui.m_agreeToggle3.value);
		UICamera.Click(ui.m_allAgreeToggle.gameObject);
		Assert.Equal(new[] { false, false, false, false }, ui.m_agreeState);

		// No OnAgreeButonClickEvent is set yet, and the modal stays hidden; once a handler is set,
		// the same click raises it and shows the modal.
		UICamera.Click(ui.m_agreementButton.gameObject);
		Assert.False(ui.m_agreementModalGameObject.activeSelf);
		string raised = null;
		ui.OnAgreeButonClickEvent = () => raised = "agree";
		UICamera.Click(ui.m_agreementButton.gameObject);
		Assert.Equal("agree", raised);
		Assert.True(ui.m_agreementModalGameObject.activeSelf);
		ui.OnScreenTouchButtonClickEvent = () => raised = "touch";
		UICamera.Click(ui.m_touchScreenButton.gameObject);
		Assert.Equal("touch", raised);

		ui.ChangeState(BootingSceneUI.State.LoginPc);
		ui.OnPcVersionLoginButtonClickEvent = id => raised = id;
		ui.m_pcVersionLoginID.value = "a";
		// With a one-character ID the click returns false and the handler is not called; with two
		// characters the ID reaches the handler.
		Assert.False(UICamera.Click(ui.m_pcVersionLoginButton.gameObject));
		ui.m_pcVersionLoginID.value = "ab";
		UICamera.Click(ui.m_pcVersionLoginButton.gameObject);
		Assert.Equal("ab", raised);
		ui.ChangeState(BootingSceneUI.State.LoginGoogle);
		ui.OnTelraNixButtonClickEvent = () => raised = "telranix";
		UICamera.Click(Get<UIButton>(ui, "m_telraNixLoginButton").gameObject);
		Assert.Equal("telranix", raised);
		ui.OnGoogleButtonClickEvent = () => raised = "google";
		ui.OnButtonClick(ui.m_googleLoginButton.gameObject);
		Assert.Equal("google", raised);

		// Dialogs are parented to the boot UI; the cancel button runs the cancel callback, and the
		// plain CreateDialog hides that button.
		NormalDialog dialog = ui.CreateCancelableDialog(0, "Title", "OK", "Info", () => raised = "confirm", () => raised = "cancel");
		Assert.Same(ui.transform, dialog.transform.parent);
		Assert.Equal("Info", dialog.m_infoLabel.text);
		UICamera.Click(dialog.m_cancelButton.gameObject);
		Assert.Equal("cancel", raised);
		dialog = ui.CreateDialog(0, "Title", "OK", "Info");
		Assert.False(dialog.m_cancelButton.gameObject.activeSelf);

		ui.CreateEventPopUp(null, null);
		Assert.Same(ui.transform, Object.FindObjectOfType<EventPopUp>().transform.parent);
		// Setting the gauge before any cut scene exists, and again after it is destroyed, must not
		// throw.
		ui.SetCartoonCutsceneGauge("before", 0.1f);
		ui.CreateCartoonCutScene();
		CartoonCutScene cutScene = Object.FindObjectOfType<CartoonCutScene>();
		ui.SetCartoonCutsceneGauge("Loading", 0.5f);
		Assert.Equal("Loading", cutScene.m_stateLabel.text);
		Assert.Equal(0.5f, cutScene.m_gauge.value);
		ui.DestroyCartoonCutScene();
		Host.Frame(0.1f);
		ui.SetCartoonCutsceneGauge("after", 0.6f);
		// Unity's overloaded == reports a destroyed object as null while the C# reference remains,
		// so Assert.Null would fail here.
		Assert.True(cutScene == null);
		ui.ShowTitle(false);
		Assert.False(ui.m_titleContainer.activeSelf);
	}

	[Fact]
	public void TheStartGoesFromLogoThroughAgreementAndDownloadToLoginAndTheEngine()
	{
		using (FileServer server = new FileServer())
		{
			// The cached "boot" bundle is deleted first, so the controller must download it rather
			// than find it installed.
			AssetBundleUtil.DeleteFile(AssetBundleUtil.AssetBundleFullPath("boot"));
			// The patch list is two lines from the server, one for "boot" (0) and one for "area"
			// (1); the later asserts show only 0 gets installed before login.
			string patchList = server.Add("boot", Encoding.ASCII.GetBytes("boot bundle"), 0) + "\n" + server.Add("area", new byte[3], 1);
			server.Files["patch.txt"] = Encoding.ASCII.GetBytes(patchList);
			BootingSceneController start = BootingScene.Build(server.Url);
			BootingSceneUI ui = start.m_ui;
			start.gameObject.SetActive(true);
			// The logo still shows after 10 frames and has given way to the terms after 15 more.
			Frames(10);
			Assert.Equal(BootingSceneUI.State.Logo, ui.CurrentState);
			Frames(15);
			Assert.Equal(BootingSceneUI.State.Agree, ui.CurrentState);
			// Before all terms are agreed, the agreement button leaves the state at Agree.
			UICamera.Click(ui.m_agreementButton.gameObject);
			Frames(2);
			Assert.Equal(BootingSceneUI.State.Agree, ui.CurrentState);

			UICamera.Click(ui.m_allAgreeToggle.gameObject);
			UICamera.Click(ui.m_agreementButton.gameObject);
			Frames(1);
			Assert.Equal(BootingSceneUI.State.ProgressBar, ui.CurrentState);
			// A damaged bundle, after its four tries, is queried with Retry only.
			server.Files["boot"] = Encoding.ASCII.GetBytes("bad! bundle");
			// The failure shows as a NormalDialog whose cancel button is hidden; good bytes are
			// restored before confirming so the retry succeeds.
			Until(() => ui.GetComponentInChildren<NormalDialog>() != null, 1f);
			Assert.False(ui.GetComponentInChildren<NormalDialog>().m_cancelButton.gameObject.activeSelf);
			server.Files["boot"] = Encoding.ASCII.GetBytes("boot bundle");
			UICamera.Click(ui.GetComponentInChildren<NormalDialog>().m_confirmButton.gameObject);
			// The download then completes, the percent label reads "100%", and the state moves to
			// LoginGoogle.
			Until(() => ui.CurrentState == BootingSceneUI.State.LoginGoogle);
			Assert.Equal("100%", ui.m_progressPercentLabel.text);
			Assert.True(InstallState.IsInstalled(0));
			Assert.False(InstallState.IsInstalled(1));

			// The login click activates the engine, hides the boot UI, and makes the prebuilt camp
			// screen the engine's HudScene.
			UICamera.Click(Get<UIButton>(ui, "m_telraNixLoginButton").gameObject);
			Frames(3);
			Assert.True(start.m_engine.gameObject.activeSelf);
			Assert.False(ui.gameObject.activeSelf);
			Assert.Same(start.m_firstScreen, start.m_engine.UIContainer.HudScene);

			CampFireHUDScene camp = start.m_firstScreen;
			CommonMenuBar menuBar = camp.GetComponentInChildren<CommonMenuBar>();
			// Opening storage hides the camp's menu bar and closing it brings the bar back; the
			// bar's friend button opens a FriendsListDialog.
			UICamera.Click(camp.m_storageButton.gameObject);
			Frames(3);
			Assert.False(menuBar.gameObject.activeSelf);
			UICamera.Click(Object.FindObjectOfType<StorageDialog>().m_closeButton.gameObject);
			Frames(3);
			Assert.True(menuBar.gameObject.activeSelf);
			UICamera.Click(menuBar.m_friendButton.gameObject);
			Frames(3);
			Assert.NotNull(Object.FindObjectOfType<FriendsListDialog>());
		}
	}
}
