/// <summary>
/// Skill growth result with one value, Success, which is zero.
/// </summary>
public enum SkillGrownResult
{
	Success
}
