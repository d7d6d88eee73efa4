/// <summary>
/// How a kill count is compared: no check, at least, or exactly equal.
/// </summary>
public enum KillByCountType
{
	None,
	AtLeast,
	Equal
}
