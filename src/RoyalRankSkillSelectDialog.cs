using System;

/// <summary>
/// Chooses the skill a new royal rank brings.
/// </summary>
public class RoyalRankSkillSelectDialog : DialogComponent
{
	public void SetData(ServerLibrary.Packets.RoyalRankInfo info, Action<int> onSelect)
	{
		throw new NotImplementedException();
	}
}
