/// <summary>
/// A crafting recipe: what it makes, how it shows, and the stack item it uses up.
/// </summary>
public class ItemProducedInfo
{
	public int ItemProducedID;
	public int GroupID;
	public ItemProducedRewardType RewardType;
	public int RewardID;
	public string Icon;
	public string Title;
	public string FrontExplanation;
	public int MaterialID;
	public int MaterialCount;
}
