/// <summary>
/// Shows a reward the player has just got; its close button closes it (OnDispose runs then).
/// </summary>
public class ItemRewardCompleteDialog : DialogComponent
{
	public UILabel m_titleLabel;
	public UILabel m_itemLabel;
	public UIButton m_closeButton;

	/// <summary>
	/// The reward kind's text with its amount, after itemName (what it came with) when given.
	/// </summary>
	public void SetData(GetItemCause cause, RewardInfo info, string itemName)
	{
		m_titleLabel.text = UIStringDatas.GetStringData(cause == GetItemCause.Buy ? UIStringDatas.StringData.BuyComplete : UIStringDatas.StringData.RewardSuccess);
		m_itemLabel.text = itemName + info.GetText();
	}
}
