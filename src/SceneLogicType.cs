/// <summary>
/// Which scene logic runs: combat, village, village battle, camp, credit or party camp.
/// </summary>
public enum SceneLogicType
{
	Combat,
	Village,
	VillageBattle,
	Camp,
	Credit,
	PartyCamp
}
