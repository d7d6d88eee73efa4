/// <summary>
/// One player's line in an abyss defence result.
/// </summary>
public class DefenceBattleRewardData
{
}
