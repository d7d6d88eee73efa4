/*
 * Lists one row per map name from the data manager, using 1-based area numbers, and lets the user
 * download or delete area data one at a time or by selection. Rows report toggle changes into
 * m_selectedList, and SetSelectActionButton enables the bulk buttons from the selected areas'
 * install state. All jobs go to one DividedDownloadManager that Update advances each frame; when
 * it turns idle the whole list is rebuilt. Close calls the callback given to SetData before fading
 * out.
 */
using System;
using System.Collections.Generic;

using DividedDownload;

using UnityEngine;


public class DivisionDownloadDialog : DialogComponent
{
    [Header("List")]
    public DivisionDownloadRanderer m_divisionDownloadRanderer;
    public UIScrollView m_scrollView;
    public UIGrid m_scrollViewGrid;

    [Header("Buttons")]
    public UIButton m_selectDownloadButton;
    public UIButton m_selectDeleteButton;

    /// <summary>
    /// Callback passed to SetData and invoked from Close; may be null.
    /// </summary>
    private Action OnUIReflashAction;

    /// <summary>
    /// Owned by this dialog and advanced only by this dialog's Update.
    /// </summary>
    private readonly DividedDownloadManager m_manager = new DividedDownloadManager();

    private readonly List<DivisionDownloadRanderer> m_toggleButtonRendererList = new List<DivisionDownloadRanderer>();
    private readonly List<int> m_selectedList = new List<int>();

    public void SetData(Action onUIReflash)
    {
        OnUIReflashAction = onUIReflash;
        UIReflash();
    }

    public void UIReflash()
    {
        // Old rows and the selection are dropped together, so SetSelectActionButton, running last,
        // starts from an empty selection and disables both bulk buttons.
        Clear();
        SetDownloadList();
        SetSelectActionButton();
    }

    private void Clear()
    {
        m_selectedList.Clear();

        for (int i = 0; i < m_toggleButtonRendererList.Count; i++)
        {
            Destroy(m_toggleButtonRendererList[i].gameObject);
        }

        m_toggleButtonRendererList.Clear();
    }

    private void SetDownloadList()
    {
        SetDivisionList();

        // Reposition lays out the new rows now, and a drag amount of 0, 0 scrolls the view back to
        // the start.
        m_scrollViewGrid.Reposition();
        m_scrollViewGrid.repositionNow = true;
        m_scrollView.SetDragAmount(0f, 0f, false);
    }

    private void CreateDivistionDownloadRenderer(int info, string mapName)
    {
        DivisionDownloadRanderer obj = Instantiate(m_divisionDownloadRanderer);

        if (obj == null)
        {
            return;
        }

        // Appends the area number to the clone's name, so each row's object name differs by area.
        obj.name += info;
        obj.transform.parent = m_scrollViewGrid.gameObject.transform;
        obj.transform.localScale = Vector3.one;

        obj.SetData(info, mapName, OnChangeList, OnSingleDownload, OnSingleDelete);
        m_toggleButtonRendererList.Add(obj);
    }

    private void SetDivisionList()
    {
        string[] mapNames = Assets.Script.Engine.Engine.Instance.DataManager.GetMapNames();

        for (int i = 0; i < mapNames.Length; i++)
        {
            // Area numbers start at 1: the map name at index 0 is area 1.
            CreateDivistionDownloadRenderer(i + 1, mapNames[i]);
        }
    }

    public void OnClickHelper()
    {
        Assets.Script.Engine.Engine.Instance.UIContainer.CreateHelpDialog(HelpType.Help_SplitDownload,
                                                                          SubHelpType.Help_SplitDownload_1);
    }

    public void OnClickCancel()
    {
        Close();
    }

    /// <summary>
    /// An empty selection shows an OK notice and stops the bulk action.
    /// </summary>
    private bool CheckListCount()
    {
        if (m_selectedList.Count == 0)
        {
            Assets.Script.Engine.Engine.Instance.UIContainer
                  .CreateNoticeDialog(NoticeType.OK, UIStringDatas.GetStringData(UIStringDatas.StringData.Notice),
                                      UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm), UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm));
            return false;
        }

        return true;
    }

    private void SetSelectActionButton()
    {
        if (m_selectedList.Count == 0)
        {
            m_selectDownloadButton.isEnabled = false;
            m_selectDeleteButton.isEnabled = false;
            return;
        }

        // All selected installed enables only delete, none installed only download, and a mix
        // enables both; e.g. areas 1 (installed) and 3 (not) count as mixed.
        bool isMixedSelection = false;
        bool isFirstInstalled = false;

        for (int i = 0; i < m_selectedList.Count; i++)
        {
            if (i == 0)
            {
                isFirstInstalled = InstallState.IsInstalled(m_selectedList[i]);
            }
            else
            {
                if (isFirstInstalled != InstallState.IsInstalled(m_selectedList[i]))
                {
                    isMixedSelection = true;
                    break;
                }
            }
        }

        if (isMixedSelection)
        {
            m_selectDownloadButton.isEnabled = true;
            m_selectDeleteButton.isEnabled = true;
        }
        else
        {
            m_selectDownloadButton.isEnabled = !isFirstInstalled;
            m_selectDeleteButton.isEnabled = isFirstInstalled;
        }
    }

    /// <summary>
    /// Single-row actions wrap the area in a one-element array so they share Download and Delete
    /// with the bulk actions and skip the selection check.
    /// </summary>
    public void OnSingleDownload(int info)
    {
        int[] temp = new int[1];
        temp[0] = info;

        Download(temp);
    }

    public void OnSingleDelete(int info)
    {
        int[] temp = new int[1];
        temp[0] = info;

        Delete(temp);
    }

    public void OnSelectDownload()
    {
        if (!CheckListCount())
        {
            return;
        }

        // ToArray passes a new array, so later selection changes do not alter what the manager
        // received.
        Download(m_selectedList.ToArray());
    }

    public void OnSelectDelete()
    {
        if (!CheckListCount())
        {
            return;
        }

        Delete(m_selectedList.ToArray());
    }

    private void Download(int[] areas)
    {
        m_manager.Download(areas);
    }

    private void Delete(int[] areas)
    {
        m_manager.Delete(areas);
    }

    /// <summary>
    /// The list redraws when the manager's download or delete ends.
    /// </summary>
    private void Update()
    {
        // The idle state is read before Update so a busy-to-idle change during this call is caught
        // and the list refreshes once per finished job.
        bool isIdle = m_manager.IsIdle;
        m_manager.Update();

        if (!isIdle && m_manager.IsIdle)
        {
            UIReflash();
        }
    }

    private void OnChangeList(int info, bool isValue)
    {
        // Adds only when absent and removes only when present, so the list holds no duplicates
        // whatever order toggle events arrive in.
        if (m_selectedList.Contains(info))
        {
            if (!isValue)
            {
                m_selectedList.Remove(info);
            }
        }
        else
        {
            if (isValue)
            {
                m_selectedList.Add(info);
            }
        }

        SetSelectActionButton();
    }

    public void Close()
    {
        if (OnUIReflashAction != null)
        {
            OnUIReflashAction();
        }

        fadeOutEffect(0);
    }
}
