/// <summary>
/// Contract for adding and removing equipment effects per equip slot, and for hiding them.
/// </summary>
public interface IItemEffectManager
{
	void EquipEffect(ItemInfo itemInfo, byte level, EquipIndex equipIndex);

	void UnEquipEffect(EquipIndex equipIndex);

	void Hide(bool hideBody);
}
