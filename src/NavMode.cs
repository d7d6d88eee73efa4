/// <summary>
/// Navigation mode for movement, with Seize as the zero default.
/// </summary>
public enum NavMode
{
	Seize,
	ByCreature,
	NoObstacleAvoidance,
	JustBelowBoss
}
