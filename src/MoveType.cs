/// <summary>
/// Movement gait: Walk is zero and the default, Run is one.
/// </summary>
public enum MoveType
{
	Walk,
	Run
}
