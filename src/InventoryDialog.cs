using Assets.Script.Engine;

/// <summary>
/// The bag: how full it is.
/// </summary>
public class InventoryDialog : DialogComponent
{
	public UILabel m_countLabel;

	protected override void Start()
	{
		base.Start();
		InventoryManager inventory = Engine.Instance.InventoryManager;
		m_countLabel.text = inventory.ItemCountInBag + "/" + inventory.TotalInventoryCount;
	}
}
