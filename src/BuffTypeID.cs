/// <summary>
/// Buff kinds. Invalid, the only value, is 0, so it is the default of any BuffTypeID field.
/// </summary>
public enum BuffTypeID
{
	Invalid
}
