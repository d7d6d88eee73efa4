/// <summary>
/// Whether the game is playing floors by itself.
/// </summary>
public enum AutoGameMode
{
	None,
	ProofTower
}
