/// <summary>
/// Three-way switch: leave as is, turn on, or turn off.
/// </summary>
public enum Turn
{
	NotChange,
	TurnOn,
	TurnOff
}
