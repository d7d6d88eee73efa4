/// <summary>
/// Sort order: up is zero, down is one.
/// </summary>
public enum SortDirection
{
	UpDirection,
	DownDirection
}
