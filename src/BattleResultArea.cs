using System;
using ServerLibrary.Packets;
using UnityEngine;

/// <summary>
/// The result panel of a battle: one Set… for each game mode.
/// </summary>
public class BattleResultArea : MonoBehaviour
{
	public void SetDataLeague(bool isWin, int myLeagueRank, int newRank, int oldRank, long rankScoreOffset, string time, int honorPoint, int successiveWin, int currentLeagueClass, CreatureInfo enemy, Action onExit)
	{
		throw new NotImplementedException();
	}

	public void SetInfinityData(int towerLevel, int floor, int honorPoint, GachaResult reward, string time)
	{
		throw new NotImplementedException();
	}

	public void SetDailyData(bool isWin, string spendTime, int gold, GachaResult reward)
	{
		throw new NotImplementedException();
	}

	public void SetAbyssData(bool isWin, string spendTime, long gold, int strategyPoint, int hp, StackInventoryItem rune)
	{
		throw new NotImplementedException();
	}

	public void SetDataRaid(bool isWin, string spendTime, Level level, Gold gold, GachaData myReward, GachaResult[] rewards, Action onExit, InventoryItem[] inventoryItems)
	{
		throw new NotImplementedException();
	}

	public void SetDataEliteRaid(bool isWin, string spendTime, Level level, Gold gold, GachaData myReward, GachaResult[] rewards, int score, Action onExit, InventoryItem[] inventoryItems)
	{
		throw new NotImplementedException();
	}

	public void SetFreeForAllData(int kill, int maxSerialKill, float rankScore, int baseHonor, int bonusHonor, int honor, int totalUser, int totalRanking, Action onExit)
	{
		throw new NotImplementedException();
	}

	public void SetProofTowerAllData(bool isWin, string creatureName, Level level, string spendTime, GachaResult[] rewards, Action onExit)
	{
		throw new NotImplementedException();
	}

	public void SetExplorationAllData(bool isWin, string spendTime, long explorationPoint, int akkad, Level level, Exp exp, Gold gold, Gem gem, int honor, GachaResult[] rewards, int mvpAkkad, long contribution, Action onExit)
	{
		throw new NotImplementedException();
	}
}
