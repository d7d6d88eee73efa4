using ServerLibrary.Packets;

/// <summary>
/// One player's line in an abyss defence result.
/// </summary>
public class DefenceBattleRewardData
{
	public UserID UserID;
	public string UserName;
	public long Score;
}
