/*
 * One row of the division download list for a single area number. SetData sets the map name and
 * enables download or delete from the area's install state. Button clicks and toggle changes
 * forward the area number to the callbacks given to SetData.
 */
using System;

using UnityEngine;


public class DivisionDownloadRanderer : MonoBehaviour
{
    public UILabel m_mapName;

    public UIButton m_downloadButton;
    public UIButton m_deleteButton;

    public UIToggle m_toggle;

    private int m_info;

    private Action<int, bool> m_onToggleChangeAction;
    private Action<int> m_onDownloadAction;
    private Action<int> m_onDeleteAction;

    public void SetData(int info, string mapName, Action<int, bool> onToggleChangeAction,
                        Action<int> onDownloadAction,
                        Action<int> onDeleteAction)
    {
        m_info = info;
        m_mapName.text = mapName;
        m_onToggleChangeAction = onToggleChangeAction;
        m_onDownloadAction = onDownloadAction;
        m_onDeleteAction = onDeleteAction;

        // Button states reflect install state only at SetData time; DivisionDownloadDialog
        // rebuilds its rows after each job ends to refresh them.
        bool installed = InstallState.IsInstalled(info);

        m_downloadButton.isEnabled = !installed;
        m_deleteButton.isEnabled = installed;
    }

    public void OnClickDownload()
    {
        if (m_onDownloadAction != null)
        {
            m_onDownloadAction(m_info);
        }
    }

    public void OnClickDelete()
    {
        if (m_onDeleteAction != null)
        {
            m_onDeleteAction(m_info);
        }
    }

    /// <summary>
    /// The target argument is not read; the current toggle value is reported, so both on and off
    /// changes reach the callback.
    /// </summary>
    public void ToggleChange(GameObject target)
    {
        if (m_onToggleChangeAction != null)
        {
            m_onToggleChangeAction(m_info, m_toggle.value);
        }
    }
}
