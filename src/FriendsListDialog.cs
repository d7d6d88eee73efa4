using System;

/// <summary>
/// The friend lists; its close button calls Close.
/// </summary>
public class FriendsListDialog : DialogComponent
{
	public UIButton m_closeButton;
	public int startTabIndex;
	public Action<int> ShowShopDialog;
}
