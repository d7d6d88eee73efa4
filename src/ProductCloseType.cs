/// <summary>
/// Product closing rule: None, or Hour.
/// </summary>
public enum ProductCloseType
{
	None,
	Hour
}
