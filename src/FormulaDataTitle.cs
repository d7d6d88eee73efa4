/// <summary>
/// The game's numbers that come from the server's formula table.
/// </summary>
public enum FormulaDataTitle
{
	Max_Mileage_RewardStep,
	Max_Class_Level,
	Max_Class_GuardianLevel
}
