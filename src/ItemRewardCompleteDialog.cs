/// <summary>
/// Shows a reward the player has just got; its close button closes it (OnDispose runs then).
/// </summary>
public class ItemRewardCompleteDialog : DialogComponent
{
	public UILabel m_titleLabel;
	public UILabel m_itemLabel;
	public UIButton m_closeButton;

	/// <summary>
	/// The item shows as itemName when given, else as the reward kind's text, with its amount.
	/// </summary>
	public void SetData(GetItemCause cause, RewardInfo info, string itemName)
	{
		m_titleLabel.text = UIStringDatas.GetStringData(cause == GetItemCause.Buy ? UIStringDatas.StringData.BuyComplete : UIStringDatas.StringData.RewardSuccess);
		m_itemLabel.text = string.IsNullOrEmpty(itemName) ? info.GetText() : itemName + " x" + Util.GetCurrencyFormat(info.Value, false);
	}
}
