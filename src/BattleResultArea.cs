/*
 * Fills the battle result panel. Each Set method packs its mode's results as alternating name and
 * value arguments and passes them to Show, together with the rewards and an exit action. Show
 * writes one name-and-value line per pair into the info label and one icon-and-count line per
 * reward into the reward label. It also stores the exit action that OnExitButtonClick runs. Every
 * call replaces what the panel showed before, including the exit action, so a mode that passes
 * null leaves the exit button doing nothing.
 */
using System;
using System.Text;
using ServerLibrary.Packets;
using UnityEngine;
using StringData = UIStringDatas.StringData;

/// <summary>
/// The result panel of a battle: one Set… for each game mode. It shows the mode's results a line
/// each (name and value), the rewards a line each, and its exit button runs the given exit.
/// </summary>
public class BattleResultArea : MonoBehaviour
{
	public UILabel m_infoLabel;
	public UILabel m_rewardLabel;

	private Action m_onExit;

	public void SetDataLeague(bool isWin, int myLeagueRank, int newRank, int oldRank, long rankScoreOffset, string time, int honorPoint, int successiveWin, int currentLeagueClass, CreatureInfo enemy, Action onExit)
	{
		// The score offset is shown with its sign: 12 shows as +12 and -5 as -5, and zero falls in
		// the first section, so it shows as +0.
		Show(onExit, null, StringData.LeagueRank, UIDefines.GetPVPLeagueRankShort(currentLeagueClass, myLeagueRank) + " " + myLeagueRank,
			StringData.MyRanking, oldRank + " > " + newRank, StringData.MyLeagueScore, rankScoreOffset.ToString("+0;-0"),
			StringData.SpendTime, time, StringData.HonorPoint, honorPoint, StringData.SuccessiveVictory, successiveWin, StringData.Duel, enemy.UserName);
	}

	public void SetInfinityData(int towerLevel, int floor, int honorPoint, GachaResult reward, string time)
	{
		// This passes no exit action, so after this result the exit button does nothing, even if
		// an earlier result had set one.
		Show(null, new[] { reward }, StringData.InfinityTowerLevelAndFloor, towerLevel + " - " + floor, StringData.SpendTime, time, StringData.HonorPoint, honorPoint);
	}

	public void SetDailyData(bool isWin, string spendTime, int gold, GachaResult reward)
	{
		Show(null, new[] { reward }, StringData.SpendTime, spendTime, StringData.Gold, gold);
	}

	public void SetAbyssData(bool isWin, string spendTime, long gold, int strategyPoint, int hp, StackInventoryItem rune)
	{
		// Only the rune's count is shown, not which rune it is.
		Show(null, null, StringData.SpendTime, spendTime, StringData.Gold, gold, StringData.StrategyPoint, strategyPoint, StringData.HealthPower, hp, StringData.Rune, rune.Count);
	}

	public void SetDataRaid(bool isWin, string spendTime, Level level, Gold gold, GachaData myReward, GachaResult[] rewards, Action onExit, InventoryItem[] inventoryItems)
	{
		// The level is shown by its display value and the gold by its raw value. myReward becomes
		// a single text line, which is empty when it is null.
		Show(onExit, rewards, StringData.SpendTime, spendTime, StringData.MyLevel, level.DisplayValue, StringData.Gold, gold.RawValue, StringData.MyBestReward, Text(myReward));
	}

	public void SetDataEliteRaid(bool isWin, string spendTime, Level level, Gold gold, GachaData myReward, GachaResult[] rewards, int score, Action onExit, InventoryItem[] inventoryItems)
	{
		Show(onExit, rewards, StringData.SpendTime, spendTime, StringData.MyLevel, level.DisplayValue, StringData.Gold, gold.RawValue, StringData.Point, score, StringData.MyBestReward, Text(myReward));
	}

	public void SetFreeForAllData(int kill, int maxSerialKill, float rankScore, int baseHonor, int bonusHonor, int honor, int totalUser, int totalRanking, Action onExit)
	{
		// kill 7 with maxSerialKill 3 reads "7 (3)". Honor reads "10 + 5 = 15" and the ranking
		// reads "4 / 20".
		Show(onExit, null, StringData.Kill, kill + " (" + maxSerialKill + ")", StringData.Point, rankScore,
			StringData.HonorPoint, baseHonor + " + " + bonusHonor + " = " + honor, StringData.TotalRanking, totalRanking + " / " + totalUser);
	}

	public void SetProofTowerAllData(bool isWin, string creatureName, Level level, string spendTime, GachaResult[] rewards, Action onExit)
	{
		Show(onExit, rewards, StringData.MyLevel, creatureName + " " + level.DisplayValue, StringData.SpendTime, spendTime);
	}

	public void SetExplorationAllData(bool isWin, string spendTime, long explorationPoint, int akkad, Level level, Exp exp, Gold gold, Gem gem, int honor, GachaResult[] rewards, int mvpAkkad, long contribution, Action onExit)
	{
		Show(onExit, rewards, StringData.SpendTime, spendTime, StringData.Point, explorationPoint, StringData.Akkad, akkad + " (MVP " + mvpAkkad + ")",
			StringData.MyLevel, level.DisplayValue, StringData.Exp, exp.RawValue, StringData.Gold, gold.RawValue, StringData.Gem, gem.RawValue,
			StringData.HonorPoint, honor, StringData.Contribution, contribution);
	}

	public void OnExitButtonClick()
	{
		if (m_onExit != null)
			m_onExit();
	}

	/// <summary>
	/// lines are pairs of a name's StringData and its value.
	/// </summary>
	private void Show(Action onExit, GachaResult[] rewards, params object[] lines)
	{
		m_onExit = onExit;
		StringBuilder info = new StringBuilder();
		// lines must hold an even count, because a trailing name would read lines[i + 1] past the
		// end and throw.
		for (int i = 0; i < lines.Length; i += 2)
			info.Append(UIStringDatas.GetStringData((StringData)lines[i])).Append(' ').Append(lines[i + 1]).Append('\n');
		// This drops the newline after the last line. With no pairs the label becomes empty.
		m_infoLabel.text = info.ToString().TrimEnd('\n');
		// Null rewards clear the label. Otherwise each reward is converted to GachaData and
		// written on its own line.
		m_rewardLabel.text = rewards == null ? string.Empty : string.Join("\n", Array.ConvertAll(rewards, reward => Text(UIUnitConverter.ItemInfoToGachaRendererData(reward))));
	}

	private static string Text(GachaData reward)
	{
		// A null reward gives an empty string instead of throwing.
		return reward == null ? string.Empty : reward.IconName + " " + reward.CountText;
	}
}
