using Assets.Script.Engine;

/// <summary>
/// The bag: how full it is. Its new items count as seen once it shows them; its close button calls
/// Close.
/// </summary>
public class InventoryDialog : DialogComponent
{
	public UILabel m_countLabel;
	public UIButton m_closeButton;

	protected override void Start()
	{
		base.Start();
		InventoryManager inventory = Engine.Instance.InventoryManager;
		m_countLabel.text = inventory.ItemCountInBag + "/" + inventory.TotalInventoryCount;
		inventory.ResetNewArrivalAllItems();
	}
}
