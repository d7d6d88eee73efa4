using Lobby;

/// <summary>
/// The first scene as its scene file holds it: the "Booting" object with its BootingSceneUI (every
/// widget a child named after its field, the terms' toggles and button inside the agreement part;
/// the buttons, toggles and ID field wired to the screen's NGUI handlers; its dialog, event popup
/// and cut scene prefabs) and the controller that drives it, whose Engine (World) and first screen
/// (CampScene) wait inactive. Build, then activate the returned object's GameObject.
/// </summary>
public static class BootingScene
{
	public static BootingSceneUI BuildUI()
	{
		BootingSceneUI ui = Prefabs.Build<BootingSceneUI>("Booting");
		ui.m_logoScene = Prefabs.Child<LogoScene>("m_logoScene", ui.gameObject);
		ui.m_dialogPrefeb = World.Dialog();
		ui.m_eventPopUpPrefeb = Prefabs.Asset<EventPopUp>();
		Prefabs.Set(ui, "m_cartoonCutScenePrefab", Prefabs.Asset<CartoonCutScene>());
		Prefabs.Set(ui, "lightSettingPosition", 400);
		foreach (UIButton button in ui.GetComponentsInChildren<UIButton>(true))
			World.OnClick(button, ui, "OnButtonClick", true);
		foreach (UIToggle toggle in ui.GetComponentsInChildren<UIToggle>(true))
		{
			toggle.onChange.Add(new EventDelegate(ui, toggle == ui.m_allAgreeToggle ? "AllAgreeButtonClick" : "OnToggleStateChange"));
			toggle.transform.parent = ui.m_agreementGameObject.transform;
		}
		ui.m_pcVersionLoginID.onChange.Add(new EventDelegate(ui, "OnInputChange"));
		ui.m_agreementButton.transform.parent = ui.m_agreementGameObject.transform;
		ui.m_agreementModalGameObject.transform.parent = ui.m_agreementGameObject.transform;
		ui.m_agreementModalGameObject.SetActive(false);
		return ui;
	}

	public static BootingSceneController Build(string patchUrl)
	{
		BootingSceneController controller = BuildUI().gameObject.AddComponent<BootingSceneController>();
		controller.m_ui = controller.GetComponent<BootingSceneUI>();
		controller.m_patchUrl = patchUrl;
		controller.m_engine = World.Create();
		controller.m_engine.gameObject.SetActive(false);
		controller.m_firstScreen = CampScene.Build(controller.m_engine.UIContainer);
		return controller;
	}
}
