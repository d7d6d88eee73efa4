/// <summary>
/// Bit flags; TreasureBoxes 896 is the three box bits, and Setting 991 is every bit except 32.
/// </summary>
public enum LocalPushType
{
	None = 0,
	RestExp = 1,
	StageTicket = 2,
	CoopTicket = 4,
	PvPLeagueTicket = 8,
	FreeForAllTicket = 16,
	DefenceTicket = 32,
	GuildBattleTicket = 64,
	TreasureBox01 = 128,
	TreasureBox02 = 256,
	TreasureBox03 = 512,
	TreasureBoxes = 896,
	Setting = 991
}
