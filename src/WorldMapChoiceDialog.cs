/*
 * Dialog for picking a world map area and level. Awake adds a level toggle, visible only at
 * guardian level, whose changes call SetData again; SetData creates the top goods bar once, stores
 * the area and level, and refreshes the area renderers with star counts and install state. A
 * button press stores the chosen area and level in WorldMapCategorySelector and calls
 * CreateWorldMap, or for a locked area shows a notice naming the stage still to clear; any other
 * target fades the dialog out.
 */
using System;
using Assets.Script.Common;
using Assets.Script.Engine;
using System.Collections.Generic;
using UnityEngine;

public class WorldMapChoiceDialog : DialogComponent
{
	public TopGoodsBar m_topGoodsBarPrefab;
	private TopGoodsBar m_topgoodsBar;
	public UITextureLoaderFromAssetBundle m_backGroundTexture;
	public UIButton[] m_buttons;
	public WorldmapChoiceRenderer[] m_renderers;
	/// <summary>
	/// Replaced by the map names on each SetData before any renderer or notice reads it.
	/// </summary>
	private string[] WorldMapChoiceTitles = new string[4];
	public Action OnClose;
	public Action<int> ShowShop;
	public Action<int> CreateWorldMap;
	[SerializeField]
	private WorldmapLevelSelectToggle m_worldmapLevelChoiceTogglePrefab;
	private WorldmapLevelSelectToggle m_worldMapLevelChoice;
	[SerializeField]
	private Vector3 m_levelChoicePrefabPosition;
	private int m_selectedMapType;
	private void Awake()
	{
		base.Awake();
		this.m_worldMapLevelChoice = UnityEngine.Object.Instantiate(this.m_worldmapLevelChoiceTogglePrefab);
		this.m_worldMapLevelChoice.transform.parent = base.transform;
		this.m_worldMapLevelChoice.transform.localScale = Vector3.one;
		this.m_worldMapLevelChoice.transform.localPosition = this.m_levelChoicePrefabPosition;
		// The toggle draws 5 depth levels above this dialog's panel and reports level changes to
		// LevelChangeFunction.
		this.m_worldMapLevelChoice.SetData(base.transform.GetComponent<UIPanel>().depth + 5, 1, new Action<int>(this.LevelChangeFunction));
		this.m_worldMapLevelChoice.SelectedToggleIndex = WorldMapCategorySelector.NowShowType.MapInfoKey.MapLevel;
		bool AcivateToggle = Engine.Instance.PlayerInfo.Level.IsGuardianLevel();
		this.m_worldMapLevelChoice.gameObject.SetActive(AcivateToggle);
	}
	public void SetData(int activeType, int level)
	{
		this.WorldMapChoiceTitles = Engine.Instance.DataManager.GetMapNames();
		// Created on the first SetData only; later calls reuse it.
		if (this.m_topgoodsBar == null)
		{
			this.m_topgoodsBar = UnityEngine.Object.Instantiate(this.m_topGoodsBarPrefab);
			this.m_topgoodsBar.transform.parent = base.transform;
			this.m_topgoodsBar.transform.localScale = Vector3.one;
			this.m_topgoodsBar.transform.localPosition = Vector3.zero;
			this.m_topgoodsBar.SetData(UIStringDatas.GetStringData(UIStringDatas.StringData.WorldChoiceTitle), new Action(this.OnCloseDialog), this.ShowShop, null, TopGoodsBarType.NormalType);
		}
		this.m_selectedMapType = activeType;
		// Set before the refresh so the renderers read the new level.
		this.m_worldMapLevelChoice.SelectedToggleIndex = level;
		this.OnUIReflash();
		this.m_backGroundTexture.SetTextureName("Worldmap_choiceBG");
	}
	public void OnUIReflash()
	{
		this.SetWorldMapChoiceRenderer();
	}
	private void SetWorldMapChoiceRenderer()
	{
		List<string> starRewardData = new List<string>();
		// Only the first two areas get renderers refreshed here, although four buttons are
		// handled. Area index 0 is NormalStage1, as for the titles and install states.
		for (int mapTypeCounter = 0; mapTypeCounter < 2; mapTypeCounter++)
		{
			WorldMapCategorySelector.WorldMapData mapData = WorldMapCategorySelector.GetMapDisplayData((WorldMapDisplayType)(mapTypeCounter + 1));
			starRewardData.Add(this.MakeStarRewardData(mapData.MapDisplayType, this.m_worldMapLevelChoice.SelectedToggleIndex));
			// A renderer is hidden when the chosen level exceeds that area's level limit, e.g.
			// limit 1 with level 2 hides it.
			this.m_renderers[mapTypeCounter].gameObject.SetActive(this.m_worldMapLevelChoice.SelectedToggleIndex <= mapData.CategoryLevelLimit);
			this.m_renderers[mapTypeCounter].SetData(this.m_selectedMapType == mapTypeCounter, this.WorldMapChoiceTitles[mapTypeCounter], starRewardData[mapTypeCounter], this.m_worldMapLevelChoice.SelectedToggleIndex, InstallState.IsInstalled(mapTypeCounter + 1));
		}
	}
	/// <summary>
	/// Gives "cleared/total" stars for the area at that level, e.g. 12 of 30 gives "12/30".
	/// </summary>
	private string MakeStarRewardData(WorldMapDisplayType type, int level)
	{
		int clearCount;
		int totalCount;
		MapTable.GetNormalStageTotalStarCount(type, level, out clearCount, out totalCount);
		return string.Format("{0}/{1}", clearCount, totalCount);
	}
	public void OnButtonClick(GameObject target)
	{
		// Buttons are matched by their GameObject. The first area has no unlock check; each entry
		// keeps the area's current category and takes the toggle's level.
		if (target == this.m_buttons[0].gameObject)
		{
			WorldMapCategorySelector.SetMapDisplayData(WorldMapDisplayType.NormalStage1, WorldMapCategorySelector.GetMapDisplayData(WorldMapDisplayType.NormalStage1).MapInfoKey.Category, this.m_worldMapLevelChoice.SelectedToggleIndex, false);
			if (this.CreateWorldMap != null)
			{
				this.CreateWorldMap(3);
			}
			return;
		}
		if (target == this.m_buttons[1].gameObject)
		{
			bool canEnter = MapTable.CheckGameModeUnLock(WorldMapDisplayType.NormalStage2);
			IEngine engine = Engine.Instance;
			if (canEnter)
			{
				WorldMapCategorySelector.SetMapDisplayData(WorldMapDisplayType.NormalStage2, WorldMapCategorySelector.GetMapDisplayData(WorldMapDisplayType.NormalStage2).MapInfoKey.Category, this.m_worldMapLevelChoice.SelectedToggleIndex, false);
				if (this.CreateWorldMap != null)
				{
					this.CreateWorldMap(3);
				}
			}
			else
			{
				this.CreateNotEnoughDialog(WorldMapDisplayType.NormalStage2, engine);
			}
			return;
		}
		if (target == this.m_buttons[2].gameObject)
		{
			bool canEnter = MapTable.CheckGameModeUnLock(WorldMapDisplayType.NormalStage3);
			IEngine engine = Engine.Instance;
			if (canEnter)
			{
				WorldMapCategorySelector.SetMapDisplayData(WorldMapDisplayType.NormalStage3, WorldMapCategorySelector.GetMapDisplayData(WorldMapDisplayType.NormalStage3).MapInfoKey.Category, this.m_worldMapLevelChoice.SelectedToggleIndex, false);
				if (this.CreateWorldMap != null)
				{
					this.CreateWorldMap(3);
				}
			}
			else
			{
				this.CreateNotEnoughDialog(WorldMapDisplayType.NormalStage3, engine);
			}
			return;
		}
		if (target == this.m_buttons[3].gameObject)
		{
			bool canEnter = MapTable.CheckGameModeUnLock(WorldMapDisplayType.NormalStage4);
			IEngine engine = Engine.Instance;
			if (canEnter)
			{
				WorldMapCategorySelector.SetMapDisplayData(WorldMapDisplayType.NormalStage4, WorldMapCategorySelector.GetMapDisplayData(WorldMapDisplayType.NormalStage4).MapInfoKey.Category, this.m_worldMapLevelChoice.SelectedToggleIndex, false);
				if (this.CreateWorldMap != null)
				{
					this.CreateWorldMap(3);
				}
			}
			else
			{
				this.CreateNotEnoughDialog(WorldMapDisplayType.NormalStage4, engine);
			}
			return;
		}
		// Any target that is not one of the four buttons closes the dialog.
		this.fadeOutEffect(0f);
	}
	private void CreateNotEnoughDialog(WorldMapDisplayType type, IEngine engine)
	{
		// Uses the level stored in the selector for that area, not the toggle's, and its
		// StartIndex entry to build the key of the stage to name.
		WorldMapCategorySelector.WorldMapData data = WorldMapCategorySelector.GetMapDisplayData(type);
		int level = data.MapInfoKey.MapLevel;
		int mapIndex = data.StartIndex[level];
		MapInfoKey mapInfo = new MapInfoKey(mapIndex, data.MapInfoKey.MapLevel);
		string stageString = MapTable.GetNotClearStageString(mapInfo);
		// The title array is read at type minus one: NormalStage1's title is the first.
		string notice = string.Format(UIStringDatas.GetStringData(UIStringDatas.StringData.NotEnougClearStage), this.WorldMapChoiceTitles[(int)type - 1], stageString);
		engine.UIContainer.CreateNoticeDialog(NoticeType.OK, UIStringDatas.GetStringData(UIStringDatas.StringData.Notice), UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm), notice, null, -1f, string.Empty, true, false, false);
	}
	private void LevelChangeFunction(int currentLevel)
	{
		Util.DevLog("변경된 레벨 : " + currentLevel);
		// Reapplies the current area with the new level, which refreshes the renderers.
		this.SetData(this.m_selectedMapType, currentLevel);
	}
	private void OnCloseDialog()
	{
		this.fadeOutEffect(0f);
	}
	public void DivisionDownload()
	{
		// The refresh callback redraws the renderers, so install state updates after the download
		// dialog is done.
		Engine.Instance.UIContainer.CreateDivisionDownloadDialog(new Action(this.OnUIReflash));
	}
}
