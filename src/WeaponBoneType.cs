/// <summary>
/// Selects the first or the second weapon bone.
/// </summary>
public enum WeaponBoneType
{
	WeaponBone1,
	WeaponBone2
}
