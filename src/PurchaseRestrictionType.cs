/// <summary>
/// Scope of a purchase limit: none, per user, or per creature.
/// </summary>
public enum PurchaseRestrictionType
{
	None,
	User,
	Creature
}
