using System;

/// <summary>
/// The storage shared by the player's characters.
/// </summary>
public class StorageDialog : DialogComponent
{
	public Action<bool> ShowSystemDialog;
	public Action<int> ShowShopDialog;
}
