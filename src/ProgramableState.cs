/// <summary>
/// Action states a programmable unit can be in, from standing to attacks and guarding.
/// </summary>
public enum ProgramableState
{
	Stand,
	Run,
	Walk,
	Attack,
	Acting,
	Approach,
	Guard,
	GuardCounterAttack,
	GroggyAttack,
	GroggyDownAttack,
	RunToRotationTarget
}
