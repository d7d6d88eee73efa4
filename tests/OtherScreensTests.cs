/*
 * Exercises several game screens one at a time. Each test builds its screen with Prefabs, fills in
 * the fields the test must wire, feeds data through SetData or a similar entry point, then drives
 * it with UICamera clicks and Frames steps and asserts on labels, sprites, positions and
 * callbacks. A screen that closes itself is checked with `== null`, which Unity's equality reports
 * as true once the object is destroyed. WorldMapChoice sets static stage stars and a patch list
 * that outlive a test, and Dispose clears them again.
 */
using System.Collections.Generic;
using Assets.Script.Engine;
using ServerLibrary.Packets;
using UnityEngine;
using Xunit;

public class OtherScreensTests : GameTest
{
	[Fact]
	public void GrownSuccessDialogShowsStoneAndRankThenCloses()
	{
		GrownSuccessDialog dialog = Prefabs.Build<GrownSuccessDialog>();
		dialog.m_kingdomStoneTexture = Prefabs.TextureLoader(dialog);
		dialog.m_progressbar = Prefabs.Child<UIProgressEx>("bar", dialog.gameObject);
		// The confirm button is hooked to OnButtonClick here, as the prefab would do. The
		// one-frame step after activation lets the dialog set up its labels, which the first
		// assert relies on.
		World.OnClick(dialog.m_confirmButton, dialog, "OnButtonClick", true);
		bool confirmed = false;
		dialog.OnConfirmEvent = () => confirmed = true;
		dialog.gameObject.SetActive(true);
		Frames(1);
		Assert.Equal("OK", dialog.m_confirmButtonLabel.text);

		// Stone data comes first, then a royal rank on the same dialog. The bar is checked at 0.4
		// after fifteen frames, with its effect object left off.
		dialog.SetData(new KingdomStoneTableInfo { Name = "Ruby", IconURL = "stone_ruby" }, 3, 2.4f, 1.2f);
		Assert.Equal("Lv.3 Ruby obtained!", dialog.m_kingdomStoneInfoLabel.text);
		Frames(15);
		Assert.Equal(0.4f, dialog.m_progressbar.value, 3);
		Assert.False(dialog.m_progressbarEffect.activeSelf);

		// Only the new rank is passed, yet the old-rank label reads "Squire", so the dialog looks
		// up the previous rank itself.
		dialog.SetData(new RoyalRankInfo { Rank = 2, Name = "Knight", IconURL = "royalrank_02" });
		Assert.Equal("Squire", dialog.m_royalRankOldRankLabel.text);
		Assert.Equal("[FF7900FF] Knight[-] reached!", dialog.m_royalRankNextLabel.text);
		Assert.Equal(new Vector3(59 + 6 * 16, -150, 0), dialog.m_royalRankNextLabel.transform.localPosition);

		// Confirming has to run OnConfirmEvent before the dialog is destroyed. After five frames
		// both the flag and the destroyed check hold.
		UICamera.Click(dialog.m_confirmButton.gameObject);
		Frames(5);
		Assert.True(confirmed);
		Assert.True(dialog == null);
	}

	[Fact]
	public void MakingStackItemRendererShowsRecipeAndReportsIt()
	{
		World.Create();
		// The bag holds 4 of stack item 5001 and 3 of 7001. The group-1 recipe makes 5001, so its
		// row shows "Owned: 4".
		Engine.Instance.InventoryManager.RefreshStackItem(new StackItemTableID(5001), 4, false);
		Engine.Instance.InventoryManager.RefreshStackItem(new StackItemTableID(7001), 3, false);
		MakingStackItemRenderer row = Prefabs.Build<MakingStackItemRenderer>();
		row.m_equipSlotPrefab = Prefabs.Asset<InventoryEquipSlot>();
		GameObject ownedGroup = Group(row.m_ownedCountLabel);
		World.OnClick(row.gameObject.AddComponent<UIButton>(), row, "OnClickRenderer", false);
		row.gameObject.SetActive(true);
		int chosen = 0;

		row.SetData(0, ItemProducedTable.GetByGroupId(1)[0], id => chosen = id);
		InventoryEquipSlot slot = row.m_itemSlotPos.GetComponentInChildren<InventoryEquipSlot>();
		Assert.Equal(5001, slot.m_stackItemTableID.RawValue);
		Assert.Equal("[Healing Potion]", row.m_titleLabel.text);
		Assert.Equal("Restores 30% of HP.", row.m_descLabel.text);
		Assert.Equal("friendsUI_on", row.m_onOffSprite.spriteName);
		Assert.Equal("Owned: 4", row.m_ownedCountLabel.text);
		// Clicking the row hands the chosen callback 101 from the group-1 recipe, not the stack
		// item id.
		UICamera.Click(row.gameObject);
		Assert.Equal(101, chosen);

		// The same row re-fed a recipe that makes an item shows that item, with no owned count.
		row.SetData(1, ItemProducedTable.GetByGroupId(2)[0], id => chosen = id);
		// The slot carries either an item id or a stack item id. Re-feeding the row sets the item
		// id to 30001 and resets the stack id to 0, so old data does not leak from the earlier
		// SetData.
		Assert.Equal(30001, slot.m_itemTableID.RawValue);
		Assert.Equal(0, slot.m_stackItemTableID.RawValue);
		Assert.Equal("friendsUI_off", row.m_onOffSprite.spriteName);
		Assert.False(ownedGroup.activeSelf);
	}

	[Fact]
	public void MakingTypeSelectDialogOffersGroupsAndReportsTheChoice()
	{
		MakingTypeSelectDialog dialog = Prefabs.Scene<MakingTypeSelectDialog>();
		dialog.inventoryRendererPrefab = Prefabs.Asset<InventoryRenderer>();
		int chosen = 0;

		// Three group ids produce only two renderers. groups[1] shows item 30001, the same item
		// the group-2 recipe makes in the previous test.
		dialog.SetData(new[] { 1, 2, 9 }, group => chosen = group);
		Assert.Equal("Choose What to Craft", dialog.titleLabel.text);
		InventoryRenderer[] groups = dialog.uiGrid.GetComponentsInChildren<InventoryRenderer>();
		Assert.Equal(2, groups.Length);
		Assert.Equal(30001, groups[1].m_itemTableID.RawValue);

		// The click reports the group id (2), not the renderer index, and the dialog destroys
		// itself after reporting.
		UICamera.Click(groups[1].gameObject);
		Frames(5);
		Assert.Equal(2, chosen);
		Assert.True(dialog == null);
	}

	[Fact]
	public void MasteryComboBoxListsSetsAndReportsTheChosenOne()
	{
		MasteryComboBox box = Prefabs.Build<MasteryComboBox>();
		Prefabs.Child<UILabel>("label", box.m_mainButton.gameObject);
		box.m_itemButtons = new UIButton[3];
		box.m_itemLocks = new UISprite[3];
		for (int i = 0; i < 3; i++)
		{
			// Each item button gets a label and a lock sprite as children. Its click is sent
			// straight to OnItemButtonClick, which the box uses to tell which index was picked.
			box.m_itemButtons[i] = Prefabs.Child<UIButton>("item" + i, box.gameObject);
			Prefabs.Child<UILabel>("label", box.m_itemButtons[i].gameObject);
			box.m_itemLocks[i] = Prefabs.Child<UISprite>("lock", box.m_itemButtons[i].gameObject);
			UIEventListener.Get(box.m_itemButtons[i].gameObject).onClick = box.OnItemButtonClick;
		}
		World.OnClick(box.m_mainButton, box, "OnMainButtonClick", false);
		box.gameObject.SetActive(true);
		int chosen = -1;

		// With 2 passed as the second argument, the lock on index 1 stays off and the lock on
		// index 2 shows. The item list starts closed.
		box.SetData(0, 2, index => chosen = index);
		UILabel main = box.m_mainButton.GetComponentInChildren<UILabel>();
		Assert.Equal("Mastery Set 1", main.text);
		Assert.False(box.m_ComboItemGO.activeSelf);
		Assert.False(box.m_itemLocks[1].gameObject.activeSelf);
		Assert.True(box.m_itemLocks[2].gameObject.activeSelf);

		// The main button opens the list. Picking item 1 reports index 1, relabels the main button
		// and closes the list again.
		UICamera.Click(box.m_mainButton.gameObject);
		Assert.True(box.m_ComboItemGO.activeSelf);
		UICamera.Click(box.m_itemButtons[1].gameObject);
		Assert.Equal(1, chosen);
		Assert.Equal("Mastery Set 2", main.text);
		Assert.False(box.m_ComboItemGO.activeSelf);
	}

	/// <summary>
	/// Builds one dispatch row with the same wiring the list prefab has. The UIToggle is in group 1
	/// and calls OnToggleMapList on change, which is the path a click takes to report the map.
	/// </summary>
	private static DispatchMapListRenderer DispatchRow()
	{
		DispatchMapListRenderer row = Prefabs.Build<DispatchMapListRenderer>();
		row.m_uiTextureLoader = Prefabs.TextureLoader(row);
		UIToggle toggle = row.gameObject.AddComponent<UIToggle>();
		toggle.group = 1;
		toggle.activeSprite = Prefabs.Child<UISprite>("check", row.gameObject);
		toggle.onChange.Add(new EventDelegate(row, "OnToggleMapList"));
		row.gameObject.AddComponent<UIButton>();
		row.gameObject.SetActive(true);
		return row;
	}

	[Fact]
	public void DispatchMapListRendererShowsOpenAndLockedMaps()
	{
		World.Create();
		// m_Map_Time is in seconds: 5400 s is 1 h 30 min, shown as "1h 30m 0s". The required-map
		// label names stage 1002 by its difficulty and stage name.
		DispatchMapTableInfo mine = new DispatchMapTableInfo { m_Map_ID = new MapID(1), m_Map_Name = "Old Mine", m_Map_Image = "dispatch_mine", m_Map_Time = 5400, m_MapRequireID = new MapID(1002) };
		DispatchMapListRenderer row = DispatchRow();
		MapID reported = MapID.Invalid;

		row.SetData(mine, true, id => reported = id);
		Assert.Equal("Old Mine", row.m_mapNameLabel.text);
		Assert.Equal("1h 30m 0s", row.m_timeLabel.text);
		Assert.Equal("Opens after clearing Stage [Easy] Deep Forest", row.m_requireMapLabel.text);
		Assert.True(row.m_eventSprite.gameObject.activeSelf);
		Assert.False(row.m_lockSprite.gameObject.activeSelf);
		UICamera.Click(row.gameObject);
		Assert.Equal(1, reported.RawValue);

		// Once the server reports this map as dispatching, the same row shows "Dispatch in
		// progress" over its requirement background.
		Engine.Instance.DispatchManager.SetServerDispatchMapInfo(mine, 600);
		row.SetData(mine, false, id => reported = id);
		Assert.Equal("Dispatch in progress", row.m_requireMapLabel.text);
		Assert.True(row.m_requirdMapBGSprite.gameObject.activeSelf);

		DispatchMapListRenderer locked = DispatchRow();
		locked.SetData(new DispatchMapTableInfo { m_Map_ID = new MapID(2), m_Map_Type = DispatchMapTableInfo.DispatchMapType.Lock, m_Map_Name = "Abyss", m_Map_Image = "dispatch_abyss" }, false, id => reported = id);
		Assert.Equal("??:??", locked.m_timeLabel.text);
		Assert.True(locked.m_lockSprite.gameObject.activeSelf);
		// A locked map shows "??:??" and a lock. The click is refused, so reported keeps the 1
		// from the first row.
		Assert.False(UICamera.Click(locked.gameObject));
		Assert.Equal(1, reported.RawValue);
	}

	[Fact]
	public void DispatchRewardListRendererShowsRewardAndProbability()
	{
		DispatchRewardListRenderer row = Prefabs.Scene<DispatchRewardListRenderer>();
		row.m_textureLoader = Prefabs.TextureLoader(row);
		DispatchRewardInfo.DispatchRewardData gold = new DispatchRewardInfo.DispatchRewardData { m_type = RewardType.Gold, m_value = 5000, m_rate = 2000 };

		// m_rate is out of 10000. 2000 gives a normal bar of 0.2, and the event bonus 250 adds
		// 0.025, so the bonus bar is 0.225 and the event label reads "+2.5%".
		row.SetData(gold, gold, 250);
		Assert.Equal("x5000", row.m_countLabel.text);
		Assert.Equal(string.Empty, row.m_gradelabel.text);
		Assert.Equal("Event +2.5%", row.m_eventLabel.text);
		Assert.Equal(0.2f, row.m_normalProbabilitySprite.transform.localScale.x, 3);
		Assert.Equal(0.225f, row.m_BonusProbabillitySprite.transform.localScale.x, 3);
		Assert.Equal(0.225f.ToString("p0"), row.m_probabilityLabel.text);

		// ChangeProbability animates the bonus bar toward the new rate (4000 gives 0.4). After
		// four frames it sits between the two values, and by fourteen it has arrived.
		row.ChangeProbability(new DispatchRewardInfo.DispatchRewardData { m_type = RewardType.Gold, m_value = 5000, m_rate = 4000 }, false, 0);
		Frames(4);
		Assert.InRange(row.m_BonusProbabillitySprite.transform.localScale.x, 0.23f, 0.39f);
		Frames(10);
		Assert.Equal(0.4f, row.m_BonusProbabillitySprite.transform.localScale.x, 3);
	}

	[Fact]
	public void DispatchStartDialogPlaysItsStartThenShowsTheNotice()
	{
		World.Create();
		DispatchStartDialog dialog = Prefabs.Build<DispatchStartDialog>();
		dialog.m_animationObj.AddComponent<Animator>();
		// DispatchAnimationEvent needs the Animator reference so it can forward the animation's
		// end message to the dialog.
		dialog.m_animationObj.AddComponent<DispatchAnimationEvent>().m_animator = dialog.m_animationObj.GetComponent<Animator>();
		dialog.gameObject.SetActive(true);

		dialog.StartAnimationData(new List<int> { 1, 3 });
		// The animation's end message stands in for the clip finishing. It closes the dialog and
		// opens a NoticeWindow, all within one frame.
		dialog.m_animationObj.SendMessage("OnAnimationEnd");
		Frames(1);
		Assert.True(dialog == null);
		Assert.Equal("Your party has set out on the dispatch.", Object.FindObjectOfType<NoticeWindow>().m_textLabel.text);
	}

	[Fact]
	public void EliteBossLevelChoiceDialogOffersLevelsAndReportsTheChosenOne()
	{
		EliteBossLevelChoiceDialog dialog = Prefabs.Scene<EliteBossLevelChoiceDialog>();
		dialog.m_renderer = Prefabs.Asset<CommunityButtonRenderer>();
		EliteBossMapData[] levels =
		{
			new EliteBossMapData { MapID = new MapID(901), AddSceneName = "Easy" },
			new EliteBossMapData { MapID = new MapID(902), AddSceneName = "Medium" },
			new EliteBossMapData { MapID = new MapID(903), AddSceneName = "Hard" },
		};
		MapID chosen = MapID.Invalid;

		// Each level gets a CommunityButtonRenderer labelled with its AddSceneName. The third sits
		// at y -64, and the background grows to 256 for three rows.
		dialog.setData(levels, id => chosen = id);
		CommunityButtonRenderer[] rows = dialog.GetComponentsInChildren<CommunityButtonRenderer>();
		Assert.Equal(3, rows.Length);
		Assert.Equal("Hard", rows[2].m_label.text);
		Assert.Equal(new Vector3(0, -64, 0), rows[2].transform.localPosition);
		Assert.Equal(256, dialog.m_backgroundSprite.height);

		// Clicking a row reports that level's MapID and closes the dialog.
		UICamera.Click(rows[2].gameObject);
		Frames(5);
		Assert.Equal(903, chosen.RawValue);
		Assert.True(dialog == null);
	}

	/// <summary>
	/// The world-map choice as the village opens it, for a guardian-level player who cleared the
	/// first two stages of area 1 (3 and 2 stars); area 2's bundle is on the patch list.
	/// </summary>
	private static WorldMapChoiceDialog WorldMapChoice()
	{
		// At level 63 the player is guardian level. Stars on stages 1001 and 1002 give area 1 its
		// earned stars.
		Engine engine = World.Create();
		engine.PlayerInfo.Level = new Level(63);
		DataManager dm = Data(engine);
		dm.m_worldmapNamesLength = 4;
		dm.gameObject.SetActive(true);
		MapTable.SetStageStar(new MapID(1001), 3);
		MapTable.SetStageStar(new MapID(1002), 2);
		// This patch list names area2, so area 2 counts as not installed until a bundle file
		// exists at its path.
		InstallState.SetPatchList("http://127.0.0.1/", "area2\t10\t0\t0\t2");

		WorldmapLevelSelectToggle toggle = Prefabs.Build<WorldmapLevelSelectToggle>();
		toggle.gameObject.AddComponent<UIPanel>();
		toggle.m_toggles = new UIToggle[3];
		for (int i = 0; i < 3; i++)
			toggle.m_toggles[i] = Prefabs.Child<UIToggle>("level" + i, toggle.gameObject);
		// The level toggle is registered as an asset so the dialog can instantiate it from its
		// prefab field.
		Host.RegisterAsset("prefabs", toggle.gameObject);

		WorldMapChoiceDialog dialog = Prefabs.Build<WorldMapChoiceDialog>();
		Set(dialog, "m_worldmapLevelChoiceTogglePrefab", toggle);
		dialog.m_topGoodsBarPrefab = Prefabs.Asset<TopGoodsBar>();
		dialog.m_backGroundTexture = Prefabs.TextureLoader(dialog);
		dialog.m_buttons = new UIButton[4];
		for (int i = 0; i < 4; i++)
			World.OnClick(dialog.m_buttons[i] = Prefabs.Child<UIButton>("area" + (i + 1), dialog.gameObject), dialog, "OnButtonClick", true);
		dialog.m_renderers = new WorldmapChoiceRenderer[2];
		for (int i = 0; i < 2; i++)
			dialog.m_renderers[i] = Prefabs.Scene<WorldmapChoiceRenderer>(null, dialog.transform);
		// The dialog is parented under the UI container before it is activated, so its Awake
		// already runs inside the container. SetData(0, 0) then fills the two area renderers.
		dialog.transform.parent = engine.UIContainer.transform;
		dialog.gameObject.SetActive(true);
		dialog.SetData(0, 0);
		return dialog;
	}

	/// <summary>
	/// Stage stars and the patch list are static, so they are cleared here for the next test.
	/// base.Dispose runs last, after this state is reset.
	/// </summary>
	public override void Dispose()
	{
		MapTable.SetStageStar(new MapID(1001), 0);
		MapTable.SetStageStar(new MapID(1002), 0);
		InstallState.SetPatchList(null, string.Empty);
		base.Dispose();
	}

	[Fact]
	public void WorldMapChoiceShowsAreasAndDifficulties()
	{
		WorldMapChoiceDialog dialog = WorldMapChoice();
		WorldmapChoiceRenderer area1 = dialog.m_renderers[0], area2 = dialog.m_renderers[1];
		Assert.Equal("Choose an Area", dialog.GetComponentInChildren<TopGoodsBar>().m_titleLabel.text);
		Assert.Equal("Kingdom Forest", area1.m_titleLabel.text);
		// "5/9" is the 3 + 2 stars set in WorldMapChoice for the Easy level. After Medium is
		// picked, no stars are earned and it shows "0/6".
		Assert.Equal("5/9", area1.m_starLabel.text);
		Assert.Equal("[Easy] ", area1.m_levelLabel.text);
		Assert.True(area1.m_selectedMark.activeSelf);
		Assert.False(area1.m_notInstalledMark.activeSelf);
		Assert.Equal("Burning Desert", area2.m_titleLabel.text);
		Assert.Equal("0/6", area2.m_starLabel.text);
		Assert.True(area2.m_notInstalledMark.activeSelf);

		WorldmapLevelSelectToggle levels = dialog.GetComponentInChildren<WorldmapLevelSelectToggle>();
		// The level toggle's panel depth is five above the dialog's, which makes NGUI draw it on
		// top.
		Assert.Equal(dialog.GetComponent<UIPanel>().depth + 5, levels.GetComponent<UIPanel>().depth);
		UICamera.Click(levels.m_toggles[1].gameObject);
		Assert.Equal(1, levels.SelectedToggleIndex);
		Assert.Equal("0/6", area1.m_starLabel.text);
		Assert.Equal("[Medium] ", area1.m_levelLabel.text);
	}

	[Fact]
	public void WorldMapChoiceOpensTheSplitDownloadAndRefreshesOnItsClose()
	{
		DivisionDownloadDialog download = Prefabs.Bundle<DivisionDownloadDialog>(UIBundleType.DivisionDownloadDialog);
		download.m_divisionDownloadRanderer = Prefabs.Asset<DivisionDownloadRanderer>();
		WorldMapChoiceDialog dialog = WorldMapChoice();
		Assert.True(dialog.m_renderers[1].m_notInstalledMark.activeSelf);

		// The split-download dialog comes from its installed UI bundle and lists four renderers.
		dialog.DivisionDownload();
		DivisionDownloadDialog opened = Object.FindObjectOfType<DivisionDownloadDialog>();
		Assert.Equal(4, opened.m_scrollViewGrid.GetComponentsInChildren<DivisionDownloadRanderer>().Length);
		// Writing an empty file at area2's bundle path makes the area installed. Cancelling the
		// download dialog refreshes the world map, and the not-installed mark clears. The file is
		// then deleted so other tests see area 2 as missing again.
		System.IO.File.WriteAllText(AssetBundleUtil.AssetBundleFullPath("area2"), string.Empty);
		opened.OnClickCancel();
		Assert.False(dialog.m_renderers[1].m_notInstalledMark.activeSelf);
		System.IO.File.Delete(AssetBundleUtil.AssetBundleFullPath("area2"));
	}

	[Fact]
	public void WorldMapChoiceEntersOpenAreasAndNamesTheStageALockedOneNeeds()
	{
		WorldMapChoiceDialog dialog = WorldMapChoice();
		int entered = 0;
		dialog.CreateWorldMap = mode => entered = mode;

		// Area 2 is locked, so CreateWorldMap is not called. A notice names the stage to clear
		// first.
		UICamera.Click(dialog.m_buttons[1].gameObject);
		Assert.Equal(0, entered);
		NormalDialog notice = Object.FindObjectOfType<NormalDialog>();
		Assert.Equal("Notice", notice.m_titleLabel.text);
		Assert.Equal("To enter Burning Desert, clear [Easy] Elder Tree first.", notice.m_infoLabel.text);

		UICamera.Click(dialog.m_buttons[0].gameObject);
		// Entering area 1 calls CreateWorldMap with 3 and sets the static selector to
		// NormalStage1. The next line puts the selector back to the main world map so later tests
		// start from it.
		Assert.Equal(3, entered);
		Assert.Equal(WorldMapDisplayType.NormalStage1, WorldMapCategorySelector.NowShowType.MapDisplayType);
		WorldMapCategorySelector.SetMapDisplayData(WorldMapDisplayType.MainWorldMap, 0, 0, false);
	}
}
