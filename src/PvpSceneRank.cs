using System;
using ServerLibrary.Packets;
using UnityEngine;

/// <summary>
/// The rank lists of a battle result.
/// </summary>
public class PvpSceneRank : MonoBehaviour
{
	public void SetAbyssRankList(DefenceBattleRewardData[] datas, Action<int, UserID> onInvite)
	{
		throw new NotImplementedException();
	}

	public void SetRaidRankList(MultiBattleRewardData[] datas, Action<int, UserID> onInvite)
	{
		throw new NotImplementedException();
	}

	public void SetFreeForAllRankList(FreeForAllScore[] datas)
	{
		throw new NotImplementedException();
	}

	public void SetTitle(string[] titles)
	{
		throw new NotImplementedException();
	}

	public void SetExplorationRankList(ExplorationBattleRewardData[] datas)
	{
		throw new NotImplementedException();
	}
}
