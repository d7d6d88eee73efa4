/*
 * Starts the dispatch loading animation on the DispatchAnimationEvent attached to m_animationObj,
 * handing it this dialog's completion method. When the animation calls back, the dialog shows a
 * dispatch start notice and disposes itself.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class DispatchStartDialog : DialogComponent
{
    public GameObject m_animationObj;
    public Action m_showDispatchStartDialog;

    public void StartAnimationData(List<int> dispatchInfo)
    {
        // The callback field doubles as a guard: OnCleateDispatchStartDialog acts only after
        // StartAnimationData has set it.
        m_showDispatchStartDialog = OnCleateDispatchStartDialog;

        m_animationObj.GetComponent<DispatchAnimationEvent>().StartLodingData(dispatchInfo, m_showDispatchStartDialog);
    }

    public void OnCleateDispatchStartDialog()
    {
        if (m_showDispatchStartDialog != null)
        {
            Assets.Script.Engine.Engine.Instance.CreateNotice(false,
                                                              UIStringDatas.GetStringData(UIStringDatas.StringData.
                                                                                              DispatchStartNotice));
            Dispose();
        }
    }
}
