/*
 * Checks the DataManager's lookups and the BuffContainer's icon layout on a freshly created world.
 * The DataManager test fills the fields directly, some of them private through Set, and activates
 * the object only at the end. The lookups are then checked at and beyond their array bounds. The
 * BuffContainer test adds more icons than it shows, so the overflow goes to a "+N" counter, and
 * then removes some to see the counter hide.
 */
using Assets.Script.Engine;
using Assets.Script.Engine.Effect;
using UnityEngine;
using Xunit;

public class GameDataTests : GameTest
{
	[Fact]
	public void DataManagerBuildsBloodEffectsAndAnswersItsLookups()
	{
		DataManager dm = Data(World.Create());
		GameObject low = new GameObject("low"), high = new GameObject("high"), normal = new GameObject("default");
		dm.m_defaultBloodEffectSet = new BloodEffectSet { m_heights = new[] { 1f }, m_effects = new[] { normal } };
		// Class 2 has two heights. A height of 0.5 falls in the first band and gives low; 9 is
		// past the last height and gives high. Any class without a set, such as -1 or 4, falls
		// back to the default set.
		dm.m_bloodEffectSetByClass = new[] { new BloodEffectSet { m_classID = 2, m_heights = new[] { 1f, 2f }, m_effects = new[] { low, high } } };
		GameObject creature = new GameObject("creature");
		CreatureContentsReplacement replacement = new CreatureContentsReplacement();
		creature.AddComponent<CreatureScript>().m_defaultReplacement = replacement;
		// Index 0 holds no creature, so asking for its default replacement gives null.
		Set(dm, "m_creatures", new[] { null, creature });
		dm.m_coinDropEffectBoss = new GameObject("coin");
		dm.m_groggyDownEffectPrefab = new GameObject("groggy");
		dm.m_cameraFovOffsets = new[] { 0.5f };
		// An entry of 0 means no item: index 0 gives null and index 1 gives item 1001.
		dm.m_teamWeaponItems = new[] { 0, 1001 };
		dm.m_guildBattleTargetTeamCostumeItems = new[] { 0, 0, 2002 };
		dm.m_worldmapNamesLength = 4;
		// Activated only after every field is set, so setup that runs on enable sees the finished
		// values.
		dm.gameObject.SetActive(true);

		Assert.Same(low, dm.GetBloodEffect(2, 0.5f));
		Assert.Same(high, dm.GetBloodEffect(2, 9f));
		Assert.Same(normal, dm.GetBloodEffect(-1, 0.5f));
		Assert.Same(normal, dm.GetBloodEffect(4, 0.5f));
		Assert.Same(replacement, dm.GetCreatureDefaultReplacements(1));
		Assert.Null(dm.GetCreatureDefaultReplacements(0));
		Assert.Same(dm.m_coinDropEffectBoss, dm.GetCoinEffect(CreatureType.RaidBossMonster));
		Assert.Same(dm.m_groggyDownEffectPrefab, dm.GetGroggyEffectPrefab(GroggyType.GroggyDown));
		Assert.Null(dm.GetResultCameraAnimation(3));
		Assert.Equal(0.5f, dm.GetCameraFovOffset(0));
		// Index 1 is past the one-element offset array and gives 0 instead of failing.
		Assert.Equal(0f, dm.GetCameraFovOffset(1));
		Assert.Equal(1001, dm.GetTeamWeaponItem(1).ItemTableID);
		Assert.Null(dm.GetTeamWeaponItem(0));
		Assert.Equal(2002, dm.GetGuildBattleTeamCostumeItem(false, 2).ItemTableID);
		Assert.Null(dm.GetGuildBattleTeamCostumeItem(true, 2));
		Assert.Null(dm.GetTeamCostumeItem(0));
		Assert.Equal(new[] { "Kingdom Forest", "Burning Desert", "Frozen Peaks", "Shadow Realm" }, dm.GetMapNames());
	}

	[Fact]
	public void BuffContainerAddsRefreshesAndRemovesIcons()
	{
		World.Create().CombatType = CombatType.Defence;
		BuffContainer container = Prefabs.Build<BuffContainer>();
		UILabel countLabel = Get<UILabel>(container, "m_buffCountLabel");
		GameObject countBox = Group(countLabel);
		Set(container, "m_buffComponentRendererPrefab", Prefabs.Asset<BuffComponent>());
		container.gameObject.SetActive(true);
		Frames(1);

		Handle first = container.AddBuffIcon((BuffTypeID)1, "buff_1");
		// Types 1 to 14 make 14 icons. Re-adding type 1 returns the existing handle, and each
		// AddUniqueBuffIcon makes a new icon even with the same name: 16 in total.
		for (int i = 2; i <= 14; i++)
			container.AddBuffIcon((BuffTypeID)i, "buff_" + i);
		Assert.Same(first, container.AddBuffIcon((BuffTypeID)1, "buff_1"));
		Assert.NotSame(container.AddUniqueBuffIcon("shield"), container.AddUniqueBuffIcon("shield"));
		Frames(3);

		BuffComponent[] icons = container.GetComponentsInChildren<BuffComponent>(true);
		Assert.Equal(16, icons.Length);
		Assert.Equal("buff_8", icons[7].m_iconSprite.spriteName);
		Assert.Equal(new Vector3(40, -37, 0), icons[7].transform.localPosition);
		// 11 of the 16 icons are active, so the counter shows the 5 hidden ones as "+5".
		Assert.Equal(11, container.GetComponentsInChildren<BuffComponent>().Length);
		Assert.Equal("+5", countLabel.text);

		// Removes five icons, one of them by handle and the rest by type. The remaining 11 all
		// fit, so the counter box hides and the first icon sits at the origin.
		container.RemoveBuffIcon(first);
		container.RemoveBuffIcon((BuffTypeID)2);
		container.RemoveBuffIcon((BuffTypeID)3);
		container.RemoveBuffIcon((BuffTypeID)4);
		container.RemoveBuffIcon((BuffTypeID)5);
		Frames(3);
		Assert.Equal(11, container.GetComponentsInChildren<BuffComponent>().Length);
		Assert.False(countBox.activeSelf);
		Assert.Equal(new Vector3(0, 0, 0), container.GetComponentsInChildren<BuffComponent>()[0].transform.localPosition);
	}
}
