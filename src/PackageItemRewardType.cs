/// <summary>
/// A package reward is either a stack item or a gacha.
/// </summary>
public enum PackageItemRewardType
{
	StackItem,
	Gacha
}
