/*
 * Defines the prompt interface RetryWebDownload uses before retrying a failed download or using
 * carrier data, plus an in-game version that shows a confirm/cancel dialog. Each query first
 * closes any open dialog, sets the button permit and calls the optional onQuery hook. The first
 * confirm click uses up the permit, closes the dialog, then runs the caller's callback followed by
 * onConfirm. Cancel runs onCancel and closes the dialog without calling the caller's callback, so
 * the waiting download state keeps waiting.
 */
using System;
using Assets.Script;
using Assets.Script.Engine;

public abstract class WWWQuery
{
    /// <summary>
    /// Starts false, and in the shown code only AllowCarrierDataButtonClick sets it true. Nothing
    /// here resets it, so once allowed, every download using this query skips the prompt.
    /// </summary>
    public bool AllowCarrierData { get; set; }

    protected WWWQuery()
    {
        AllowCarrierData = false;
    }

    public abstract void QueryRetry(string assetBundleName, DownloadErrorType errorType, Action onConfirmRetry);
    public abstract void QueryAllowCarrierData(string assetBundleName, Action onAllowCarrierData);
    public abstract void Close();
}

public class WwwQueryForInGame : WWWQuery
{
    /// <summary>
    /// Optional text overrides. When null, the booting dialog title and message tables are used.
    /// </summary>
    private readonly Func<BootingDownloadQuery, string> m_getQueryTitle;
    private readonly Func<BootingDownloadQuery, string, string> m_getQueryMessage;
    private readonly Action m_onQuery;
    private readonly Action m_onConfirm;
    private readonly Action m_onCancel;

    private NormalDialog m_dialog;
    /// <summary>
    /// Makes a dialog's buttons act at most once. Close, Cancel and the first confirm clear it.
    /// </summary>
    private bool m_permitButtonEvent;

    public WwwQueryForInGame(Action onQuery, Action onConfirm, Action onCancel,
        Func<BootingDownloadQuery, string> getQueryTitle = null,
        Func<BootingDownloadQuery, string, string> getQueryMessage = null)
    {
        m_onQuery = onQuery;
        m_onConfirm = onConfirm;
        m_onCancel = onCancel;
        m_getQueryTitle = getQueryTitle;
        m_getQueryMessage = getQueryMessage;
    }

    private string GetQueryTitle(BootingDownloadQuery query)
    {
        if (m_getQueryTitle != null)
        {
            return m_getQueryTitle(query);
        }

        return BootingDialogTitles.GetDownloadQueryString(query);
    }

    private string GetQueryMessage(BootingDownloadQuery query, string assetBundleName)
    {
        if (m_getQueryMessage != null)
        {
            return m_getQueryMessage(query, assetBundleName);
        }

        return BootingDialogMessages.GetDownloadQueryString(query, assetBundleName);
    }

    protected virtual NormalDialog CreateCancelableDialog(int index, string _title, string _confirmButtonStr,
        string _infoStr, Action onConfirmAction = null, Action onCancel = null)
    {
        return Engine.Instance.UIContainer.CreateConfirmCancelNoticeDialog(index, _title, _confirmButtonStr, _infoStr,
            onConfirmAction, onCancel, -1, false);
    }

    public override void QueryRetry(string assetBundleName, DownloadErrorType errorType, Action onConfirmRetry)
    {
        // Only one dialog is open at a time. A new query replaces the previous dialog and its
        // callbacks.
        Close();
        m_permitButtonEvent = true;
        // The error type picks which query text the title and message use.
        var query = BootingPatchErrorMessage.ErrorCodeToQuery(errorType);

        if (m_onQuery != null)
        {
            m_onQuery();
        }

        m_dialog = CreateCancelableDialog(0, GetQueryTitle(query), SystemMessage.Get(SystemMessage.Key.Retry),
            GetQueryMessage(query, assetBundleName), () =>
            {
                if (RetryButtonClick())
                {
                    if (onConfirmRetry != null)
                    {
                        onConfirmRetry();
                    }

                    if (m_onConfirm != null)
                    {
                        m_onConfirm();
                    }
                }
            }, Cancel);
    }

    public override void QueryAllowCarrierData(string assetBundleName, Action onAllowCarrierData)
    {
        Close();
        m_permitButtonEvent = true;

        if (m_onQuery != null)
        {
            m_onQuery();
        }

        m_dialog = CreateCancelableDialog(0, GetQueryTitle(BootingDownloadQuery.AllowCarrierData),
            SystemMessage.Get(SystemMessage.Key.Progress),
            GetQueryMessage(BootingDownloadQuery.AllowCarrierData, assetBundleName), () =>
            {
                if (AllowCarrierDataButtonClick())
                {
                    if (onAllowCarrierData != null)
                    {
                        onAllowCarrierData();
                    }

                    if (m_onConfirm != null)
                    {
                        m_onConfirm();
                    }
                }
            }, Cancel);
    }

    /// <summary>
    /// Returns false after the permit has been used, so repeated clicks cannot trigger a second
    /// retry.
    /// </summary>
    private bool RetryButtonClick()
    {
        if (!m_permitButtonEvent)
        {
            return false;
        }

        m_permitButtonEvent = false;
        Close();
        return true;
    }

    private bool AllowCarrierDataButtonClick()
    {
        if (!m_permitButtonEvent)
        {
            return false;
        }

        m_permitButtonEvent = false;
        AllowCarrierData = true;
        Close();
        return true;
    }

    /// <summary>
    /// onCancel runs before the dialog closes. The caller's confirm callback is never invoked on
    /// this path.
    /// </summary>
    private void Cancel()
    {
        if (m_onCancel != null)
        {
            m_onCancel();
        }

        m_permitButtonEvent = false;
        Close();
    }

    /// <summary>
    /// Clears the permit before closing, so a button event that arrives after closing is ignored.
    /// </summary>
    public override void Close()
    {
        m_permitButtonEvent = false;

        if (m_dialog != null)
        {
            m_dialog.Close();
            m_dialog = null;
        }
    }
}
