using System;
using ServerLibrary.Packets;

/// <summary>
/// Opens the dungeon menu of each game mode.
/// </summary>
public class SelectDungeonAction
{
	public void OnAbyssDungeonInfoDialog(MapID mapID) { throw new NotImplementedException(); }
	public void OnWeekDayDungeon() { throw new NotImplementedException(); }
	public void OnInfinityTowerChoice() { throw new NotImplementedException(); }
	public void OnPvpLeage() { throw new NotImplementedException(); }
	public void OnEliteRaid() { throw new NotImplementedException(); }
	public void OnExploration() { throw new NotImplementedException(); }
	public void OnFreeForAll() { throw new NotImplementedException(); }
	public void OnProofTower(int mapID) { throw new NotImplementedException(); }
}
