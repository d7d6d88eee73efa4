/// <summary>
/// Sell mode for stack items, stored as a byte: by grade or single.
/// </summary>
public enum StackItemSellType : byte
{
	GRADE,
	SINGLE
}
