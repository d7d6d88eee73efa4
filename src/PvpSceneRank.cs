using System;
using ServerLibrary.Packets;
using UnityEngine;

/// <summary>
/// The rank lists of a battle result: a line for each player in the order given (rank, name and
/// score), the column titles, and beside each line an invite button when the list can invite.
/// </summary>
public class PvpSceneRank : MonoBehaviour
{
	public UILabel[] m_titleLabels;
	public UILabel m_rankLabel;
	public UIButton[] m_inviteButtons;

	public void SetAbyssRankList(DefenceBattleRewardData[] datas, Action<int, UserID> onInvite)
	{
		SetList(Array.ConvertAll(datas, data => data.UserName + " " + data.Score), Array.ConvertAll(datas, data => data.UserID), onInvite);
	}

	public void SetRaidRankList(MultiBattleRewardData[] datas, Action<int, UserID> onInvite)
	{
		SetList(Array.ConvertAll(datas, data => data.UserName + " " + data.Score), Array.ConvertAll(datas, data => data.UserID), onInvite);
	}

	public void SetFreeForAllRankList(FreeForAllScore[] datas)
	{
		SetList(Array.ConvertAll(datas, data => data.UserName + " " + data.KillCount), new UserID[0], null);
	}

	public void SetTitle(string[] titles)
	{
		for (int i = 0; i < m_titleLabels.Length; i++)
			m_titleLabels[i].text = titles[i];
	}

	public void SetExplorationRankList(ExplorationBattleRewardData[] datas)
	{
		SetList(Array.ConvertAll(datas, data => data.UserName + " " + data.CurrentContribution), new UserID[0], null);
	}

	private void SetList(string[] lines, UserID[] users, Action<int, UserID> onInvite)
	{
		for (int i = 0; i < lines.Length; i++)
			lines[i] = (i + 1) + ". " + lines[i];
		m_rankLabel.text = string.Join("\n", lines);
		for (int i = 0; i < m_inviteButtons.Length; i++)
		{
			int index = i;
			m_inviteButtons[i].gameObject.SetActive(i < users.Length && onInvite != null);
			UIEventListener.Get(m_inviteButtons[i].gameObject).onClick = go => onInvite(index, users[index]);
		}
	}
}
