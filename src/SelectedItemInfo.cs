/// <summary>
/// A reward whose item the player chooses; a mileage step's mail names it by the step.
/// </summary>
public class SelectedItemInfo
{
	public int ID;
}
