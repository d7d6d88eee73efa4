using Assets.Script.AssetBundles;
using Assets.Script.Engine;
using ServerLibrary.Packets;

/// <summary>
/// Opens the dungeon menu of each game mode: the party room of the map for the abyss and the proof
/// tower, the mode's own dialog from its UI bundle for the others, and the game-mode choice for
/// exploration, which has no dialog of its own.
/// </summary>
public class SelectDungeonAction
{
	public void OnAbyssDungeonInfoDialog(MapID mapID)
	{
		Engine.Instance.UIContainer.CreateRoomDialog(false, mapID);
	}

	public void OnWeekDayDungeon()
	{
		Open(UIBundleType.DayDungeonDialog);
	}

	public void OnInfinityTowerChoice()
	{
		Open(UIBundleType.InfinityTowerChoiceDialog);
	}

	public void OnPvpLeage()
	{
		Open(UIBundleType.AsyncPVPDialog);
	}

	public void OnEliteRaid()
	{
		Open(UIBundleType.EliteRaidDialog);
	}

	public void OnExploration()
	{
		Engine.Instance.UIContainer.CreateGameModeDialog(null);
	}

	public void OnFreeForAll()
	{
		Open(UIBundleType.FreeForAllDialog);
	}

	public void OnProofTower(int mapID)
	{
		Engine.Instance.UIContainer.CreateRoomDialog(false, new MapID(mapID));
	}

	private void Open(UIBundleType bundleType)
	{
		new UIBundleLoader(Engine.Instance.UIContainer.transform).OnLoadFromAssetBundle<DialogComponent>(bundleType, dialog => { });
	}
}
