/// <summary>
/// One player's line in a raid result.
/// </summary>
public class MultiBattleRewardData
{
	public bool IsMyself;
	public GachaResult GachaResult;
}
