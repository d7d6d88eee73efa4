/// <summary>
/// State-machine step for VillageHUDScene: Start, Update returning a bool, End, then GetNextState.
/// </summary>
public interface InnerState
{
	void Start(VillageHUDScene owner);

	void End(VillageHUDScene owner);

	bool Update(VillageHUDScene owner);

	InnerState GetNextState();
}
