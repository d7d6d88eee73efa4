/// <summary>
/// Combat ticket kinds. None, the only value, is 0 and so the default.
/// </summary>
public enum CombatTicketType
{
	None
}
