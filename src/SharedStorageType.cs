/// <summary>
/// Direction of a shared storage action, stored as a byte: PUT is 0, POP is 1.
/// </summary>
public enum SharedStorageType : byte
{
	PUT,
	POP
}
