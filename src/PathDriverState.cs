/// <summary>
/// Path following state: moving, at a turning point, or arrived.
/// </summary>
public enum PathDriverState
{
	Moving,
	TurningPoint,
	Arrived
}
