/// <summary>
/// When a purchase count resets: no reset, after some days, or on a set day of the month.
/// </summary>
public enum PurchaseCountResetType
{
	None,
	AfterSomeDays,
	SpecificDayOfMonth
}
