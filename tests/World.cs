using Assets.Script.Engine;
using UnityEngine;

/// <summary>
/// The game scene's Engine as the scene holds it: the "Engine" object (Engine.Instance) whose
/// m_uiContainer points at the "UI Root" object's UIContainer. The container's prefab fields hold
/// a NormalDialog, LoadingWaitingDialog, NoticeWindow, ItemRewardCompleteDialog, ItemBuyResultDialog
/// and HelpDialog (Prefabs.Asset, their buttons wired to their handlers); its dimmer (the block
/// screen) is an inactive child. No DataManager and no network: a test sets those it needs. Call
/// World.Create() after Host.Reset (GameTest does it), then open dialogs through
/// Engine.Instance.UIContainer.
/// </summary>
public static class World
{
	public static Engine Create()
	{
		UIContainer ui = Prefabs.Build<UIContainer>("UI Root");
		ui.m_normalDialog = Dialog();
		ui.m_loadingWaitingDialog = Prefabs.Asset<LoadingWaitingDialog>();
		ui.m_noticeWindow = Prefabs.Asset<NoticeWindow>();
		ui.m_itemRewardCompleteDialog = Prefabs.Asset<ItemRewardCompleteDialog>();
		OnClick(ui.m_itemRewardCompleteDialog.m_closeButton, ui.m_itemRewardCompleteDialog, "Close", false);
		ui.m_itemBuyResultDialog = Prefabs.Asset<ItemBuyResultDialog>();
		OnClick(ui.m_itemBuyResultDialog.m_closeButton, ui.m_itemBuyResultDialog, "Close", false);
		ui.m_helpDialog = Prefabs.Asset<HelpDialog>();
		OnClick(ui.m_helpDialog.m_closeButton, ui.m_helpDialog, "Close", false);
		ui.m_dimmer.gameObject.SetActive(false);
		ui.gameObject.SetActive(true);

		Engine engine = Prefabs.Build<Engine>("Engine");
		Prefabs.Set(engine, "m_uiContainer", ui);
		engine.gameObject.SetActive(true);
		return engine;
	}

	/// <summary>
	/// The NormalDialog prefab, its confirm and cancel buttons wired to its handler.
	/// </summary>
	public static NormalDialog Dialog()
	{
		NormalDialog dialog = Prefabs.Asset<NormalDialog>();
		OnClick(dialog.m_confirmButton, dialog, "OnButtonClick", true);
		OnClick(dialog.m_cancelButton, dialog, "OnButtonClick", true);
		return dialog;
	}

	/// <summary>
	/// Wires a prefab button's click to a handler of its dialog, passing the button when asked.
	/// </summary>
	public static void OnClick(UIButton button, MonoBehaviour target, string method, bool passButton)
	{
		EventDelegate handler = new EventDelegate(target, method);
		if (passButton)
			handler.parameters = new[] { new EventDelegate.Parameter(button.gameObject) };
		button.onClick.Add(handler);
	}
}
