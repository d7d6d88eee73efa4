using ServerLibrary.Packets;

/// <summary>
/// One player's line in an exploration result.
/// </summary>
public class ExplorationBattleRewardData
{
	public NetID NetID;
	public string UserName;
	public long CurrentContribution;
}
