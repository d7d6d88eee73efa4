namespace Assets.Script.Equipment
{
	public class EquipItemTypeSelectDialog : DialogComponent
	{
	}
}
