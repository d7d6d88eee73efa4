using System;

/// <summary>
/// The friend lists.
/// </summary>
public class FriendsListDialog : DialogComponent
{
	public int startTabIndex;
	public Action<int> ShowShopDialog;
}
