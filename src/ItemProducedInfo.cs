/// <summary>
/// A crafting recipe.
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
}
