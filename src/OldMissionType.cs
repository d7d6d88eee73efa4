/// <summary>
/// Mission kinds: catching monsters, PVE, PVP and item level-up.
/// </summary>
public enum OldMissionType
{
	CatchMonster,
	PVE,
	PVP,
	ITEM_LEVELUP
}
