using System;

/// <summary>
/// The storage shared by the player's characters; its close button calls Close.
/// </summary>
public class StorageDialog : DialogComponent
{
	public UIButton m_closeButton;
	public Action<bool> ShowSystemDialog;
	public Action<int> ShowShopDialog;
}
