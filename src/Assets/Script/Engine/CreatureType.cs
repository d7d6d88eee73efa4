/*
 * Five creature kinds numbered 0 to 4; Monster, at 0, is default.
 */
namespace Assets.Script.Engine
{
	public enum CreatureType
	{
		Monster,
		SemiBossMonster,
		BossMonster,
		ChapterBossMonster,
		RaidBossMonster
	}
}
