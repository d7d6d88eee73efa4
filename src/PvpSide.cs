/// <summary>
/// PVP team side: A, B, or None at value two.
/// </summary>
public enum PvpSide
{
	SideA,
	SideB,
	None
}
