/// <summary>
/// Which end and axis of a skill tree line is checked for obstacles.
/// </summary>
public enum SkillTreeLineObstacleCheck
{
	StartVertical,
	EndVertical,
	StartHorizon,
	EndHorizon
}
