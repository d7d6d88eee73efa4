/// <summary>
/// How a throw deals damage: Explosion, MeleeMulti or Melee.
/// </summary>
public enum ThrowDealOption
{
	Explosion,
	MeleeMulti,
	Melee
}
