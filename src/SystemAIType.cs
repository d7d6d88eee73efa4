/// <summary>
/// System AI kinds: Dummy is zero, then player, PVP player, statue and golden toad.
/// </summary>
public enum SystemAIType
{
	Dummy,
	Player,
	PvpPlayer,
	Statue,
	GoldenToad
}
