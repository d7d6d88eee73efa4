/// <summary>
/// Spawn animation codes: 0 to 4 spawn variants, 20 run, 21 walk, 30 stand, 100 already standing,
/// 200 user defined.
/// </summary>
public enum SpawnAnimType
{
	spawn = 0,
	spawn1 = 1,
	spawn2 = 2,
	spawn3 = 3,
	spawn4 = 4,
	run = 20,
	walk = 21,
	stand = 30,
	AlreadyStand = 100,
	UserDefine = 200
}
