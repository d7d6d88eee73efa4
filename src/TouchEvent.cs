/// <summary>
/// Touch phase: none, down, up or pressed.
/// </summary>
public enum TouchEvent
{
	None,
	Down,
	Up,
	Pressed
}
