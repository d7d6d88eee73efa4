/// <summary>
/// A produced reward is either a stack item or an item.
/// </summary>
public enum ProducedRewardType
{
	StackItem,
	Item
}
