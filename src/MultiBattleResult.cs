/// <summary>
/// Outcome of a multi battle: win, lose, cancel, fail or draw.
/// </summary>
public enum MultiBattleResult
{
	Win,
	Lose,
	Cancel,
	Fail,
	Draw
}
