public enum ItemProducedRewardType
{
	StackItem,
	Item
}
