using System;

/// <summary>
/// The character's skills.
/// </summary>
public class SkillDialog : DialogComponent
{
	public Action<int> ShowShopDialog;
}
