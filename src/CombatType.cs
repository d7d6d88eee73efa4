/// <summary>
/// The kind of battle the player is in.
/// </summary>
public enum CombatType
{
	Tutorial,
	Defence,
	WeekdayDungeon,
	InfinityTower,
	PvPLeague,
	EliteRaid,
	Exploration,
	FreeForAll,
	ProofTower
}
