/*
 * Fills one row of the dispatch map list from a dispatch table entry and the dispatch manager's
 * server state. Awake caches the UIToggle and UIButton on the same object, so it must run before
 * SetData. Locked maps show a question-mark time, the lock sprite and a disabled button, and get
 * no toggle callback. Unlocked maps keep the callback and show either the entry condition or the
 * dispatch's progress or finished state. OnToggleMapList forwards the map ID only when the toggle
 * turns on.
 */
using System;
using ServerLibrary.Packets;
using UnityEngine;

public class DispatchMapListRenderer : MonoBehaviour
{
    public UILabel m_requireMapLabel;
    public UISprite m_requirdMapBGSprite;
    public UILabel m_mapNameLabel;
    public UILabel m_timeLabel;
    public UISprite m_eventSprite;
    public UISprite m_lockSprite;
    public UITextureLoaderFromAssetBundle m_uiTextureLoader;

    private UIToggle m_toggle;
    /// <summary>
    /// Assigned only for unlocked maps, so a row whose first SetData was for a locked map never
    /// reports a selection.
    /// </summary>
    private Action<MapID> OnChangeToggle;
    private MapID m_mapID;
    private UIButton m_button;

    public void Awake()
    {
        m_toggle = GetComponent<UIToggle>();
        m_button = GetComponent<UIButton>();
    }

    public void SetData(DispatchMapTableInfo info, bool isEvent, Action<MapID> onChangeToggle)
    {
        m_mapID = info.m_Map_ID;
        bool isLock = info.m_Map_Type == DispatchMapTableInfo.DispatchMapType.Lock;

        if (!isLock)
        {
            OnChangeToggle = onChangeToggle;
        }

        m_mapNameLabel.text = info.m_Map_Name;
        m_uiTextureLoader.SetTextureName(info.m_Map_Image);

        if (isLock)
        {
            m_timeLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.DispatchTimeQuestion);
        }
        else
        {
            m_timeLabel.text = UIUnitConverter.TimeToKorLanguage(info.m_Map_Time, true);
        }

        m_lockSprite.gameObject.SetActive(isLock);
        m_eventSprite.gameObject.SetActive(isEvent);

        if (isLock)
        {
            m_requireMapLabel.gameObject.SetActive(false);
            // Group 1000 sets this toggle's exclusivity group; with the active sprite hidden and
            // the button disabled, a locked row cannot show a selected state.
            m_toggle.group = 1000;
            m_toggle.activeSprite.gameObject.SetActive(false);
            TweenColor.Begin(m_button.tweenTarget, 0.2f, m_button.disabledColor);
            m_button.isEnabled = false;
        }
        else
        {
            var serverInfo = Assets.Script.Engine.Engine.Instance.DispatchManager.GetServerDispatchMapInfo(m_mapID);

            // No server dispatch info for this map: the label names the required map as combat and
            // map type name, a space, the level string and the display name, and the background
            // sprite is hidden.
            if (serverInfo == null)
            {
                MapTable.MapInfo require = MapTable.Get(info.m_MapRequireID);

                string dungeonName = UIUnitConverter.GetDungeonNameString(require.CombatType, require.MapType) + " " +
                                     UIUnitConverter.GetMapLevelString(require.Key.MapLevel) + require.DisplayName;

                m_requireMapLabel.text = string.Format(UIStringDatas.GetStringData(UIStringDatas.StringData.DispatchEnterCondition),
                                                       dungeonName);

                m_requirdMapBGSprite.gameObject.SetActive(false);
            }
            else
            {
                // GetRemainTime takes no map ID, so both progress and finish are judged from the
                // manager's single remaining time; zero or less counts as finished.
                if (Assets.Script.Engine.Engine.Instance.DispatchManager.GetRemainTime().TotalSeconds > 0)
                {
                    m_requireMapLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.DispatchProgress);
                }
                else
                {
                    m_requireMapLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.DispatchFinish);
                }

                m_requirdMapBGSprite.gameObject.SetActive(true);
            }
        }
    }

    public void OnToggleMapList()
    {
        if (m_toggle == null)
        {
            return;
        }

        // The toggle fires on both on and off changes; only turning on reports the map, so
        // deselecting a row never triggers the callback.
        if (!m_toggle.value)
        {
            return;
        }

        if (OnChangeToggle != null)
        {
            OnChangeToggle(m_mapID);
        }
    }

    public void SetToggle(bool value)
    {
        m_toggle.value = value;
    }
}
