/*
 * Holds the inspector-assigned prefabs, effect tables, camera data, sounds and balance numbers
 * that gameplay code reads, and answers lookups keyed by class ID or by an enum. Awake initialises
 * the AI table and builds a dictionary of per-class blood effect sets, so GetBloodEffect only
 * works after Awake has run. The class-indexed getters differ in how they treat bad input.
 * Creature prefab lookups index the array directly, while the camera, result-animation and
 * team-item getters return null or 0 when an array is missing or the ID is past its end.
 * GetMapNames turns a configured count into localized world map names.
 */
using Assets.Script;
using Assets.Script.Engine;
using Assets.Script.Engine.AI;
using Assets.Script.Engine.Effect;
using System;
using System.Collections.Generic;
using UnityEngine;

public class DataManager : MonoBehaviour
{
	/// <summary>
	/// Indexed directly by class ID in GetCreaturePrefab, and its length is reported by
	/// PcCreatureCount.
	/// </summary>
	[SerializeField]
	private GameObject[] m_creatures = null;

	/// <summary>
	/// Indexed by the same class ID as m_creatures, with no bounds or null check in
	/// GetMockCreaturePrefab.
	/// </summary>
	[SerializeField]
	private GameObject[] m_mockupCreatures = null;

	[AssetBundlePath(typeof(SupportSkillScript))]
	public string[] m_supportSkills = null;

	[AssetBundlePath(typeof(Assets.Script.Engine.SupportGiveBirthSet))]
	public string[] m_supportGiveBirthSets = null;

	public SpeechBubbleContainer m_speechBubbleContainer;

	public SpeechBubbleContainer m_enemySpeechBubbleContainer;

	public GameObject m_gameObjectPool;

	public GameObject m_uiRoot;

	public AudioController m_audioControllerPrefab;

	public GameObject m_bloodDecalMaker;

	public GameObject m_hpPotionEffect;

	public GameObject m_exclamationEffect;

	public GameObject m_dustEffect;

	public GameObject m_invalidHitEffect;

	public AnimationClip m_counterAttackCameraAnimation;

	public float m_counterAttackCameraFadeTime;

	public GameObject m_levelUpEffect;

	public GameObject m_targetWarningEffect;

	public GameObject m_targetWarningEffectSmall;

	public BloodEffectSet m_defaultBloodEffectSet;

	public BloodEffectSet[] m_bloodEffectSetByClass;

	public GameObject m_allieDecal;

	public GameObject m_enemyDecal;

	public GameObject m_shadowDecal;

	[AssetBundlePath(typeof(GameObject))]
	public string[] m_coopIndicators;

	public GameObject m_friendMarkPrefab;

	public GameObject m_enemyMarkPrefab;

	public GameObject m_damageMarkPrefab;

	public GameObject m_characterLockPrefab;

	public GameObject m_characterDispatchPrefab;

	public Vector3 m_characterDispatchOffset;

	public float m_dustWaitTime = 2f;

	public float m_toDustTime = 1f;

	/// <summary>
	/// Total delay before a unit is removed: the wait before turning to dust plus the dust phase
	/// itself. With the defaults this is 2 + 1 = 3 seconds.
	/// </summary>
	public float UnspawnInterval
	{
		get
		{
			return this.m_dustWaitTime + this.m_toDustTime;
		}
	}

	public AfterImageElement[] m_dashAfterImages;

	public AfterImageElement[] m_breakGuardAfterImages;

	public AfterImageElement[] m_ignoreGuardAfterImages;

	public AfterImageElement[] m_powerAttackAfterImages;

	public Texture2D m_dustTexture;

	public PartsTable m_partsTable;

	public GameObject m_petPrefab;

	public AIInfoScript m_aiTable;

	public BuffTable m_buffTable;

	public TagBuffTable m_tagBuffTable;

	public EffectPrefabTableScript m_effectPrefabTable;

	public Material m_multiPlayWaitingBgMaterial;

	public AttackTable.BasicCameraQuake BasicCameraQuake;

	public AttackTable.BasicCameraQuake CameraQuakeWithSemiboss;

	public AttackTable.BasicCameraQuake CameraQuakeWithBoss;

	/// <summary>
	/// The Range attribute limits this value only in the inspector. Code can still assign any
	/// value.
	/// </summary>
	[Range(0f, 1f)]
	public float m_otherPlayerVolume = 0.5f;

	public float m_buffContentsSpeed = 0.333f;

	public int m_buffApplyCountOfDeal = 10;

	public int m_buffSpreadCount = 3;

	public float m_soldierSupportSimulateDistance = 10f;

	public float m_soldierSupportNeedWarpDistance = 15f;

	public float m_soldierSupportMinimumDistance = 5f;

	public float m_comboValidInterval;

	public float m_counterAttackTime;

	public float m_commandSkillCooltimeShortenWhenKill;

	public float m_pvpHpOffenceFactor = 30f;

	public float m_freeForAllHpOffenceFactor = 30f;

	public float m_freeForAllOffenceFactor = 1f;

	public float m_freeForAllDefenceFactor = 1f;

	public float m_guildBattleHpOffenceFactor = 1f;

	public float m_guildBattleOffenceFactor = 1f;

	public float m_guildBattleDefenceFactor = 1f;

	public float m_guildWarFareHpOffenceFactor = 1f;

	public float m_guildWarFareOffenceFactor = 1f;

	public float m_guildWarFareDefenceFactor = 1f;

	public float m_pvpOffenceFactor = 1f;

	public float m_pvpDefenceFactor = 1f;

	public BestPartsInfos[] m_bestPartsInfos = new BestPartsInfos[6];

	public float m_multiBattlePingInterval = 0.5f;

	/// <summary>
	/// The team item arrays are indexed by class ID, and a value of 0 or less means that class gets
	/// no item.
	/// </summary>
	[Header("Team Items")]
	public int[] m_teamWeaponItems;

	public int[] m_teamCostumeItems;

	public int[] m_guildBattleMyTeamCostumeItems;

	public int[] m_guildBattleTargetTeamCostumeItems;

	public ResultCameraAnimation[] m_resultCameraAnimations;

	public ResultCameraAnimation[] m_resultFailCameraAnimations;

	public ResultCameraAnimation[] m_resultDeadCameraAnimations;

	public float[] m_cameraDistanceOffsets;

	public float[] m_cameraFovOffsets;

	public GameObject m_coinDropEffectMonster;

	public GameObject m_coinDropEffectSemiBoss;

	public GameObject m_coinDropEffectBoss;

	public GameObject m_groggyEffectPrefab;

	public GameObject m_groggyDownEffectPrefab;

	public GameObject m_groggyRidableEffectPrefab;

	public GameObject m_groggyTargetEffectPrefab;

	public GameObject m_groggyDownTargetEffectPrefab;

	public GameObject m_groggyRidableTargetEffectPrefab;

	public GameObject m_groggyTargetIndicatorPrefab;

	public GameObject m_groggyDownTargetIndicatorPrefab;

	public GameObject m_groggyRidableTargetIndicatorPrefab;

	public Light m_cutSceneCameraLight;

	public float m_invincibleDamageRateWhenGuardInPvp = 0.2f;

	public float m_invincibleDamageRateWhenGuardInFreeForAll = 0.2f;

	public float m_invincibleDamageRateWhenGuardInGuildBattle = 0.2f;

	public float m_invincibleDamageRateWhenGuardInGuildWarFare = 0.2f;

	public float m_invincibleDamageRateWhenGuardInEtc = 0.2f;

	public float m_bossGroggyButtonMinInterval = 0.1f;

	public string m_bosseEcounterSound;

	public float m_bosseEcounterSoundLoopDelay;

	public string m_bosseEcounterSoundLoop;

	public string m_bossClearSound1;

	public string m_bossClearSound2;

	public string m_pvpWinSound1;

	public string m_pvpWinSound2;

	public string m_pvpLoseSound1;

	public string m_pvpLoseSound2;

	/// <summary>
	/// Maps a class ID to its blood effect set. It stays null until Awake fills it from
	/// m_bloodEffectSetByClass.
	/// </summary>
	private Dictionary<int, BloodEffectSet> m_bloodEffectSet;

	public float m_monsterHitRatePercent;

	public float m_semiBossMonsterHitRatePercent;

	public float m_bossMonsterHitRatePercent;

	public float m_chapterBossMonsterHitRatePercent;

	public float m_raidBossMonsterHitRatePercent;

	public float m_tagChangeTime = 45f;

	public float m_tagStrStrikeDelayTime = 40f;

	public float m_tagDelayTime = 11f;

	/// <summary>
	/// Used by GetMapNames as the number of world map name entries to look up.
	/// </summary>
	[Header("WorldmapCategory Name")]
	public int m_worldmapNamesLength;

	public MultiKillComponent m_multiKillEffect;

	public CoolTimeInfo m_rollingCoolTimePvp;

	public CoolTimeInfo m_rollingCoolTimeFreeForAll;

	public CoolTimeInfo m_rollingCoolTimeGuildBattle;

	public CoolTimeInfo m_rollingCoolTimeGuildWarFare;

	public WorldmapCategoryTable m_worldMapDatas;

	public string m_tagBuffIconURL = null;

	/// <summary>
	/// Dictionary.Add throws on a duplicate key, so every entry in m_bloodEffectSetByClass needs a
	/// distinct m_classID. A null array or a null entry also makes Awake throw before the
	/// dictionary is complete.
	/// </summary>
	private void Awake()
	{
		this.m_aiTable.Init();
		this.m_bloodEffectSet = new Dictionary<int, BloodEffectSet>();
		BloodEffectSet[] bloodEffectSetByClass = this.m_bloodEffectSetByClass;
		for (int i = 0; i < bloodEffectSetByClass.Length; i++)
		{
			BloodEffectSet bloodEffectSet = bloodEffectSetByClass[i];
			this.m_bloodEffectSet.Add(bloodEffectSet.m_classID, bloodEffectSet);
		}
	}

	public WorldmapCategoryTable WorldmapDatas
	{
		get
		{
			return this.m_worldMapDatas;
		}
	}

	/// <summary>
	/// Any GroggyType other than the three listed returns null. The target effect and indicator
	/// getters below follow the same mapping.
	/// </summary>
	public GameObject GetGroggyEffectPrefab(GroggyType groggyType)
	{
		switch (groggyType)
		{
		case GroggyType.Groggy:
			return this.m_groggyEffectPrefab;
		case GroggyType.GroggyDown:
			return this.m_groggyDownEffectPrefab;
		case GroggyType.GroggyRidable:
			return this.m_groggyRidableEffectPrefab;
		}
		return null;
	}

	public GameObject GetGroggyTargetEffectPrefab(GroggyType groggyType)
	{
		switch (groggyType)
		{
		case GroggyType.Groggy:
			return this.m_groggyTargetEffectPrefab;
		case GroggyType.GroggyDown:
			return this.m_groggyDownTargetEffectPrefab;
		case GroggyType.GroggyRidable:
			return this.m_groggyRidableTargetEffectPrefab;
		default:
			return null;
		}
	}

	public GameObject GetGroggyTargetIndicatorPrefab(GroggyType groggyType)
	{
		switch (groggyType)
		{
		case GroggyType.Groggy:
			return this.m_groggyTargetIndicatorPrefab;
		case GroggyType.GroggyDown:
			return this.m_groggyDownTargetIndicatorPrefab;
		case GroggyType.GroggyRidable:
			return this.m_groggyRidableTargetIndicatorPrefab;
		default:
			return null;
		}
	}

	/// <summary>
	/// There is no bounds check here. A class ID outside the array throws IndexOutOfRangeException,
	/// and an unassigned array throws NullReferenceException.
	/// </summary>
	public GameObject GetCreaturePrefab(int classID)
	{
		return this.m_creatures[classID];
	}

	public GameObject GetMockCreaturePrefab(int classID)
	{
		return this.m_mockupCreatures[classID];
	}

	/// <summary>
	/// Returns 0 instead of throwing when the creature array was never assigned.
	/// </summary>
	public int PcCreatureCount
	{
		get
		{
			GameObject[] array = this.m_creatures;
			if (array == null)
			{
				return 0;
			}
			return array.Length;
		}
	}

	/// <summary>
	/// Unity's overloaded == treats an empty or destroyed prefab slot as null, and the method then
	/// returns null. An out-of-range class ID still throws inside GetCreaturePrefab.
	/// </summary>
	public CreatureScript GetCreatureScriptPrefab(int classID)
	{
		GameObject creaturePrefab = this.GetCreaturePrefab(classID);
		if (creaturePrefab == null)
		{
			return null;
		}
		return creaturePrefab.GetComponent<CreatureScript>();
	}

	/// <summary>
	/// Returns null when the prefab is missing or has no CreatureScript component, because
	/// GetComponent returns null in that case. Otherwise it returns that script's default
	/// replacement.
	/// </summary>
	public CreatureContentsReplacement GetCreatureDefaultReplacements(int classID)
	{
		CreatureScript creatureScriptPrefab = this.GetCreatureScriptPrefab(classID);
		if (creatureScriptPrefab == null)
		{
			return null;
		}
		return creatureScriptPrefab.m_defaultReplacement;
	}

	/// <summary>
	/// Only the upper bound is checked, so a negative class ID still throws. A missing array or an
	/// ID at or past its length returns null. The fail and dead variants below behave the same way.
	/// </summary>
	public ResultCameraAnimation GetResultCameraAnimation(int classID)
	{
		ResultCameraAnimation[] array = this.m_resultCameraAnimations;
		if (array == null)
		{
			return null;
		}
		if (classID >= array.Length)
		{
			return null;
		}
		return this.m_resultCameraAnimations[classID];
	}

	public ResultCameraAnimation GetResultFailCameraAnimation(int classID)
	{
		ResultCameraAnimation[] array = this.m_resultFailCameraAnimations;
		if (array == null)
		{
			return null;
		}
		if (classID >= array.Length)
		{
			return null;
		}
		return this.m_resultFailCameraAnimations[classID];
	}

	public ResultCameraAnimation GetResultDeadCameraAnimation(int classID)
	{
		ResultCameraAnimation[] array = this.m_resultDeadCameraAnimations;
		if (array == null)
		{
			return null;
		}
		if (classID >= array.Length)
		{
			return null;
		}
		return this.m_resultDeadCameraAnimations[classID];
	}

	/// <summary>
	/// A missing array or a short array yields 0, which callers receive as "no offset". For
	/// example, with three entries, class ID 5 returns 0f and class ID 2 returns the third entry.
	/// </summary>
	public float GetCameraDistanceOffset(int classID)
	{
		float[] array = this.m_cameraDistanceOffsets;
		if (array == null)
		{
			return 0f;
		}
		if (classID >= array.Length)
		{
			return 0f;
		}
		return this.m_cameraDistanceOffsets[classID];
	}

	/// <summary>
	/// Same rules as GetCameraDistanceOffset, applied to the field-of-view offsets.
	/// </summary>
	public float GetCameraFovOffset(int classID)
	{
		float[] array = this.m_cameraFovOffsets;
		if (array == null)
		{
			return 0f;
		}
		if (classID >= array.Length)
		{
			return 0f;
		}
		return this.m_cameraFovOffsets[classID];
	}

	/// <summary>
	/// Boss, raid boss and chapter boss monsters share one coin effect, and semi-bosses have their
	/// own. Every other creature type gets null.
	/// </summary>
	public GameObject GetCoinEffect(CreatureType creatureType)
	{
		switch (creatureType)
		{
		case CreatureType.Monster:
			return this.m_coinDropEffectMonster;
		case CreatureType.BossMonster:
		case CreatureType.RaidBossMonster:
		case CreatureType.ChapterBossMonster:
			return this.m_coinDropEffectBoss;
		case CreatureType.SemiBossMonster:
			return this.m_coinDropEffectSemiBoss;
		default:
			return null;
		}
	}

	/// <summary>
	/// A class ID of -1, or one with no entry in the dictionary built by Awake, falls back to the
	/// default set. In both branches the height is passed on to the chosen set's Get.
	/// </summary>
	public GameObject GetBloodEffect(int classID, float height)
	{
		if (classID == -1 || !this.m_bloodEffectSet.ContainsKey(classID))
		{
			return this.m_defaultBloodEffectSet.Get(height);
		}
		return this.m_bloodEffectSet[classID].Get(height);
	}

	/// <summary>
	/// The team flag selects which costume array to read. An entry of 0 or less means no costume.
	/// For example, with the array {0, 1200}, class ID 1 returns a DummyItem with ItemTableID 1200
	/// and Level 0, while class ID 0 returns null. Negative class IDs are not guarded and throw.
	/// </summary>
	public DummyItem GetGuildBattleTeamCostumeItem(bool isMyTeam, int classId)
	{
		int[] array = isMyTeam ? this.m_guildBattleMyTeamCostumeItems : this.m_guildBattleTargetTeamCostumeItems;
		if (array == null)
		{
			return null;
		}
		if (array.Length <= classId)
		{
			return null;
		}
		int num = array[classId];
		if (num <= 0)
		{
			return null;
		}
		return new DummyItem
		{
			ItemTableID = num,
			Level = 0
		};
	}

	/// <summary>
	/// Same rules as the guild battle costume lookup: null for a missing array, an ID at or past
	/// the end, or a stored value of 0 or less. Each call builds a new level-0 DummyItem.
	/// </summary>
	public DummyItem GetTeamWeaponItem(int classId)
	{
		if (this.m_teamWeaponItems == null)
		{
			return null;
		}
		if (this.m_teamWeaponItems.Length <= classId)
		{
			return null;
		}
		int num = this.m_teamWeaponItems[classId];
		if (num <= 0)
		{
			return null;
		}
		return new DummyItem
		{
			ItemTableID = num,
			Level = 0
		};
	}

	/// <summary>
	/// Same rules as GetTeamWeaponItem, applied to the team costume array.
	/// </summary>
	public DummyItem GetTeamCostumeItem(int classId)
	{
		if (this.m_teamCostumeItems == null)
		{
			return null;
		}
		if (this.m_teamCostumeItems.Length <= classId)
		{
			return null;
		}
		int num = this.m_teamCostumeItems[classId];
		if (num <= 0)
		{
			return null;
		}
		return new DummyItem
		{
			ItemTableID = num,
			Level = 0
		};
	}

	/// <summary>
	/// Builds enum member names "WorldmapNormalStageInfo1" through "WorldmapNormalStageInfoN" and
	/// parses each one into a StringData value before looking up its text. For example, a count of
	/// 3 yields three strings, and a count of 0 or less yields an empty array. Enum.Parse throws
	/// ArgumentException if any numbered member does not exist.
	/// </summary>
	public string[] GetMapNames()
	{
		List<string> list = new List<string>();
		// The count is read through Engine.Instance.DataManager rather than this instance. The
		// loop starts at 1 and includes the count, matching the one-based member names.
		for (int nameCount = Engine.Instance.DataManager.m_worldmapNamesLength, j = 1; j <= nameCount; j++)
		{
			string str = "WorldmapNormalStageInfo" + j;
			list.Add(UIStringTable.Get((UIStringDatas.StringData)Enum.Parse(typeof(UIStringDatas.StringData), str)));
		}
		return list.ToArray();
	}
}
