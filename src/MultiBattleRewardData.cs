using ServerLibrary.Packets;

/// <summary>
/// One player's line in a raid result.
/// </summary>
public class MultiBattleRewardData
{
	public bool IsMyself;
	public GachaResult GachaResult;
	public UserID UserID;
	public string UserName;
	public long Score;
}
