/*
 * Drives the village header bar: player and creature names, level, an experience gauge, a class
 * portrait that switches to a framed variant at guardian level, and a row of buff icons. Start
 * fills the names and portrait and places the buff container just right of the name label; Update
 * then rewrites the level and gauge every frame. Buff icons are prefab instances kept in a list
 * whose order is their left-to-right order, re-laid out after every add or remove. Pressing an
 * icon shows one shared, lazily created tooltip, and releasing any icon fades it out.
 */
using Assets.Script.Engine;
using System;
using System.Collections.Generic;
using UnityEngine;

public class VillageTypeTopGoodsBar : TopGoodsBar
{
	/// <summary>
	/// Spacing between buff icons in BuffIconSort.
	/// </summary>
	private const int m_buffIconWidth = 40;
	public GameObject m_characterObj;
	public GameObject m_guardianCharacterObj;
	public UITextureLoaderFromAssetBundle m_creatureImage;
	public UITextureLoaderFromAssetBundle m_guardianCreatureImage;
	public UITextureLoaderFromAssetBundle m_guardianCreatureImageFrame;
	public UILabel m_knightageName;
	public UILabel m_creatureName;
	public UILabel m_creatureLevel;
	public UILabel m_expLabel;
	public UIProgressBar m_combatEXPGauge;
	private int m_creatureLevelData;
	public Action<bool> onShowDialog;
	public TooltipRenderer m_tooltipRanderer;
	private TooltipRenderer m_buffTooltipInstance;
	/// <summary>
	/// Last handle passed to OnPressBuffIcon, kept even if no icon matches it; nothing here clears
	/// it on release or removal.
	/// </summary>
	private Handle m_clickedBuffHandle;
	public UISprite m_buffContainer;
	public BuffComponent m_buffComponentRenderer;
	/// <summary>
	/// Index in this list is the icon's slot: BuffIconSort places element i at x = 40 * i.
	/// </summary>
	private readonly List<BuffComponent> m_buffComponentList = new List<BuffComponent>();
	private void Start()
	{
		this.SetCharacterInfo();
		this.SetCharacterIcon(Engine.Instance.Player.ClassID);
		// Puts the buff row 5 units past the right edge of the name label, e.g. label at x 100
		// with width 180 gives 285.
		float xpos = this.m_knightageName.transform.localPosition.x + this.m_knightageName.width + 5f;
		this.SetBuffContainerPosition((int)xpos);
	}
	public void SetData(Action<int> goShop, Assets.Script.VillageUI villageUI = null)
	{
		this.GoShop = goShop;
		if (villageUI != null)
		{
			villageUI.logicScript.TimeOptionManagerWrap.ApplyAll(Engine.Instance.Player);
		}
	}
	/// <summary>
	/// Class IDs 0 to 4 each pick their own image; any other value, negative included, falls to the
	/// 05 image. The level text gradient, gray normally and yellow at guardian level, is also set
	/// on a child named "LvLabel", which must exist under the level label.
	/// </summary>
	public void SetCharacterIcon(int classID)
	{
		string imgName = string.Empty;
		if (!Engine.Instance.PlayerInfo.Level.IsGuardianLevel())
		{
			this.m_characterObj.SetActive(true);
			this.m_guardianCharacterObj.SetActive(false);
			if (classID == 0)
			{
				imgName = "lobby_ch_00";
			}
			else if (classID == 1)
			{
				imgName = "lobby_ch_01";
			}
			else if (classID == 2)
			{
				imgName = "lobby_ch_02";
			}
			else if (classID == 3)
			{
				imgName = "lobby_ch_03";
			}
			else if (classID == 4)
			{
				imgName = "lobby_ch_04";
			}
			else
			{
				imgName = "lobby_ch_05";
			}
			this.m_creatureImage.SetTextureName(imgName);
			this.m_creatureLevel.gradientBottom = Color.gray;
			this.m_creatureLevel.transform.FindChild("LvLabel").GetComponent<UILabel>().gradientBottom = Color.gray;
		}
		else
		{
			this.m_characterObj.SetActive(false);
			this.m_guardianCharacterObj.SetActive(true);
			if (classID == 0)
			{
				imgName = "lobby_Guardian_00";
			}
			else if (classID == 1)
			{
				imgName = "lobby_Guardian_01";
			}
			else if (classID == 2)
			{
				imgName = "lobby_Guardian_02";
			}
			else if (classID == 3)
			{
				imgName = "lobby_Guardian_03";
			}
			else if (classID == 4)
			{
				imgName = "lobby_Guardian_04";
			}
			else
			{
				imgName = "lobby_Guardian_05";
			}
			this.m_guardianCreatureImage.SetTextureName(imgName);
			this.m_guardianCreatureImageFrame.SetTextureName("lobby_Guardian_Frame");
			this.m_creatureLevel.gradientBottom = Color.yellow;
			this.m_creatureLevel.transform.FindChild("LvLabel").GetComponent<UILabel>().gradientBottom = Color.yellow;
		}
	}
	public void SetCharacterInfo()
	{
		this.m_knightageName.text = Engine.Instance.PlayerInfo.UserName + " " + UIStringDatas.GetStringData(UIStringDatas.StringData.Knightage);
		// Only a first value; Update recomputes the gauge every frame.
		this.m_combatEXPGauge.value = Engine.Instance.Player.Stat.Exp / Engine.Instance.Player.Stat.NextLevelExp;
		this.m_creatureName.text = Engine.Instance.PlayerInfo.CreatureName;
	}
	protected override void Update()
	{
		base.Update();
		this.m_creatureLevelData = Engine.Instance.PlayerInfo.Level.DisplayValue;
		this.m_creatureLevel.text = this.m_creatureLevelData.ToString();
		// The bar counts as maxed when the raw level equals the class cap or the guardian value
		// has reached the guardian cap; then the gauge is full and the label shows the max text
		// instead of a percentage.
		if (FormulaTable.Get(FormulaDataTitle.Max_Class_Level).Value == Engine.Instance.PlayerInfo.Level.RawValue || FormulaTable.Get(FormulaDataTitle.Max_Class_GuardianLevel).Value <= Engine.Instance.PlayerInfo.Level.GuardianValue)
		{
			this.m_combatEXPGauge.value = 1f;
			this.m_expLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.MaxText);
		}
		else
		{
			float currentWidthRate = Engine.Instance.PlayerInfo.Exp / Engine.Instance.Player.Stat.NextLevelExp;
			this.m_combatEXPGauge.value = currentWidthRate;
			// Format "P" prints the ratio as a percent, e.g. 0.25 becomes "25.00 %" in the
			// invariant culture.
			this.m_expLabel.text = currentWidthRate.ToString("P");
		}
	}
	public void OnClickSettingButton()
	{
		if (this.onShowDialog != null)
		{
			// False goes both to the optional listener and to the HUD's system dialog call,
			// listener first.
			this.onShowDialog(false);
		}
		Engine.Instance.UIContainer.HudScene.ShowSystemDialog(false);
	}
	private void SetBuffContainerPosition(int xpos)
	{
		this.m_buffContainer.transform.localPosition = new Vector3((float)xpos, this.m_buffContainer.transform.localPosition.y, 0f);
	}
	/// <summary>
	/// Looks the handle up in the icon list and shows the tooltip under that icon; an unknown or
	/// null handle is remembered but shows nothing.
	/// </summary>
	public void OnPressBuffIcon(Handle handle, string toolTip)
	{
		this.m_clickedBuffHandle = handle;
		int index = this.BuffSearchSameHandle(handle);
		if (index == -1)
		{
			return;
		}
		BuffComponent buffCompo = this.m_buffComponentList[index];
		this.CreateBuffToolTip(buffCompo.gameObject, toolTip);
	}
	public Handle ClickedBuffHandle
	{
		get
		{
			return this.m_clickedBuffHandle;
		}
	}
	/// <summary>
	/// The handle is not checked: any release fades the single shared tooltip.
	/// </summary>
	public void OnReleaseBuffIcon(Handle handle)
	{
		if (this.m_buffTooltipInstance != null)
		{
			this.m_buffTooltipInstance.fadeOutEffect(0f);
		}
	}
	public bool CheckCurrentBuffHandleClicked(Handle handle)
	{
		return this.m_clickedBuffHandle == handle;
	}
	/// <summary>
	/// Does nothing until the first press has created the tooltip.
	/// </summary>
	public void ChangeBuffIconTime(string timeStr)
	{
		if (this.m_buffTooltipInstance == null)
		{
			return;
		}
		this.m_buffTooltipInstance.RefreshText(timeStr);
	}
	/// <summary>
	/// One tooltip instance is created on first use, parented beside the icons, and reused
	/// afterwards. It sits 5 left of and 70 below the icon, e.g. the icon in slot 2 (x 80) gives
	/// (75, -70).
	/// </summary>
	private void CreateBuffToolTip(GameObject target, string desc)
	{
		float xpos = target.transform.localPosition.x - 5f;
		float ypos = target.transform.localPosition.y - 70f;
		if (this.m_buffTooltipInstance == null)
		{
			this.m_buffTooltipInstance = UnityEngine.Object.Instantiate(this.m_tooltipRanderer);
			this.m_buffTooltipInstance.transform.parent = target.transform.parent;
			this.m_buffTooltipInstance.transform.localScale = Vector3.one;
			this.m_buffTooltipInstance.transform.localPosition = Vector3.zero;
			this.m_buffTooltipInstance.m_uiLabel.pivot = UIWidget.Pivot.Left;
		}
		this.m_buffTooltipInstance.SetData(desc, (int)xpos, (int)ypos, false, false, 0f);
	}
	/// <summary>
	/// Returns null for an empty icon URL or when an icon of the same type is already shown;
	/// otherwise returns the new icon's handle, which RemoveBuffIcon(Handle) accepts.
	/// </summary>
	public Handle AddBuffIcon(BuffTypeID id, string iconURL, string toolTip)
	{
		if (string.IsNullOrEmpty(iconURL))
		{
			return null;
		}
		int index = this.BuffSearchSameType(id);
		if (index != -1)
		{
			return null;
		}
		BuffComponent buff = UnityEngine.Object.Instantiate(this.m_buffComponentRenderer);
		buff.SetSprite(id, iconURL, 0, toolTip);
		buff.transform.parent = this.m_buffContainer.transform;
		buff.transform.localPosition = Vector3.zero;
		buff.transform.localScale = Vector3.one;
		// Press and release go to this bar so the tooltip follows the pressed icon.
		buff.OnPressdEvent = new Action<Handle, string>(this.OnPressBuffIcon);
		buff.OnReleasedEvent = new Action<Handle>(this.OnReleaseBuffIcon);
		buff.m_animator.enabled = false;
		buff.m_iconSprite.depth = 30;
		this.m_buffComponentList.Add(buff);
		this.BuffIconSort();
		return buff.m_uniqueHandle;
	}
	public Handle AddUniqueBuffIcon(string iconURL, string toolTip)
	{
		if (string.IsNullOrEmpty(iconURL))
		{
			return null;
		}
		// BuffTypeID.Invalid never matches in BuffSearchSameType, so any number of these icons can
		// coexist and only their handles can remove them.
		return this.AddBuffIcon(BuffTypeID.Invalid, iconURL, toolTip);
	}
	public void RemoveBuffIcon(BuffTypeID id)
	{
		// Only the first icon of that type goes; for Invalid the search returns -1 and nothing is
		// removed.
		int index = this.BuffSearchSameType(id);
		this.RemoveBuffIcon(index);
	}
	/// <summary>
	/// Leaves the tooltip and the remembered handle as they are.
	/// </summary>
	public void RemoveAllBuffIcons()
	{
		for (int i = 0; i < this.m_buffComponentList.Count; i++)
		{
			GameObject obj = this.m_buffComponentList[i].gameObject;
			UnityEngine.Object.Destroy(obj);
		}
		this.m_buffComponentList.Clear();
	}
	public void RemoveBuffIcon(Handle handle)
	{
		int index = this.BuffSearchSameHandle(handle);
		this.RemoveBuffIcon(index);
	}
	/// <summary>
	/// Index -1 means not found and is ignored. After removal the later icons move one slot left,
	/// e.g. removing slot 0 of three puts the others at 0 and 40.
	/// </summary>
	private void RemoveBuffIcon(int index)
	{
		if (index == -1)
		{
			return;
		}
		GameObject obj = this.m_buffComponentList[index].gameObject;
		UnityEngine.Object.Destroy(obj);
		this.m_buffComponentList.RemoveAt(index);
		this.BuffIconSort();
	}
	/// <summary>
	/// Linear search returning the first matching index or -1.
	/// </summary>
	private int BuffSearchSameType(BuffTypeID id)
	{
		if (id == BuffTypeID.Invalid)
		{
			return -1;
		}
		for (int i = 0; i < this.m_buffComponentList.Count; i++)
		{
			if (this.m_buffComponentList[i].m_buffTypeID == id)
			{
				return i;
			}
		}
		return -1;
	}
	/// <summary>
	/// Matches by reference equality on the stored handle; null returns -1 at once.
	/// </summary>
	private int BuffSearchSameHandle(Handle handle)
	{
		if (handle == null)
		{
			return -1;
		}
		for (int i = 0; i < this.m_buffComponentList.Count; i++)
		{
			if (this.m_buffComponentList[i].m_uniqueHandle == handle)
			{
				return i;
			}
		}
		return -1;
	}
	private void BuffIconSort()
	{
		for (int i = 0; i < this.m_buffComponentList.Count; i++)
		{
			this.m_buffComponentList[i].transform.localPosition = new Vector3((float)(m_buffIconWidth * i), 0f, 0f);
		}
	}
}
