/// <summary>
/// An enum that declares no named members; values come only from casts.
/// </summary>
public enum EquipIndex
{
}
