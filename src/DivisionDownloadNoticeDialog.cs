/*
 * Shows a download progress dialog whose bar, bar label and description are pulled each frame from
 * three functions given to SetData. The cancel button only forwards to the abort callback; closing
 * is a separate fade-out call.
 */
using System;

using UnityEngine;


public class DivisionDownloadNoticeDialog : DialogComponent
{
    public UILabel m_titleLabel;
    public UILabel m_descriptionLabel;

    [Header("Progress")]
    public UILabel m_progressbarLabel;
    public UIProgressBar m_progressBar;

    private Action m_onQueryAbort;
    private Func<float> m_onGetProgressBar;
    private Func<string> m_onGetProgressBarDesc;
    private Func<string> m_onGetDesc;

    public void SetData(Action onQueryAbort, Func<float> onGetProgressBar, Func<string> onGetProgressBarDesc,
                        Func<string> onGetDesc)
    {
        m_onQueryAbort = onQueryAbort;
        m_onGetProgressBar = onGetProgressBar;
        m_onGetProgressBarDesc = onGetProgressBarDesc;
        m_onGetDesc = onGetDesc;

        m_titleLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.Notice);

        // The bar starts at zero until the first Update reads the progress function.
        SetProgressBar(0);
    }

    public void SetDescription(string desc)
    {
        m_descriptionLabel.text = desc;
    }

    public void SetProgressBar(float value)
    {
        m_progressBar.value = value;
    }

    public void SetProgressBarDesc(string desc)
    {
        m_progressbarLabel.text = desc;
    }

    /// <summary>
    /// Each frame overwrites all three displays; a missing function yields 0 or an empty string, so
    /// values set from outside through the public setters last only until the next Update.
    /// </summary>
    private void Update()
    {
        float progressBarValue = 0f;
        string progressBarDesc = string.Empty;
        string nowDesc = string.Empty;

        if (m_onGetProgressBar != null)
        {
            progressBarValue = m_onGetProgressBar();
        }

        if (m_onGetProgressBarDesc != null)
        {
            progressBarDesc = m_onGetProgressBarDesc();
        }

        if (m_onGetDesc != null)
        {
            nowDesc = m_onGetDesc();
        }

        SetProgressBar(progressBarValue);
        SetProgressBarDesc(progressBarDesc);
        SetDescription(nowDesc);
    }

    /// <summary>
    /// Only asks for an abort through the callback; the dialog stays open until Close is called.
    /// </summary>
    public void OnClickCancal()
    {
        if (m_onQueryAbort != null)
        {
            m_onQueryAbort();
        }
    }

    public void Close()
    {
        fadeOutEffect(0);
    }
}
