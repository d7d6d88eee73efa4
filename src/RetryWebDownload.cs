/*
 * Downloads one asset bundle into a temporary file with an asynchronous WebRequest, checks its
 * byte count and CRC, and passes the file to an extract thread, retrying when anything fails. A
 * small state machine drives this. Download enters DownloadState, and the owner then calls Update
 * each frame. When a state's Update returns false, ChangeState ends it and starts the state from
 * its GetNextState. Request and read callbacks may run on another thread, so they only record the
 * error and the next state under a lock, and the next frame's Update acts on them. A failure leads
 * to a timed wait and retry, or, after enough attempts, to a retry prompt through the shared
 * WWWQuery.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Net;
using System.Net.Cache;
using UnityEngine;
using Assets.Script;
using Assets.Script.Engine;

public class RetryWebDownload
{
    /// <summary>
    /// DownloadState.Start raises the attempt counter before each request, and Download and
    /// QueryRetryState reset it to 0. Attempts 1 to 3 fail into WaitRetryState because the count is
    /// below 4. Attempt 4 fails with a count of 4 and goes to QueryRetryState.
    /// </summary>
    private const int TryCountLimitWithoutQuery = 4;
    /// <summary>
    /// Seconds WaitRetryState waits before a new attempt. It is measured in unscaled time, so time
    /// scale has no effect.
    /// </summary>
    private const float WaitTimeLimit = 7f;
    /// <summary>
    /// Seconds allowed with no read callback. OnRead resets the stall timer and CheckTimeOut
    /// advances it once per frame.
    /// </summary>
    private const float SameProgressWaitTimeLimit = 15f;
    /// <summary>
    /// Size of each read and of the temp file's write buffer. RemainReadBytes never asks for more
    /// than this.
    /// </summary>
    private const int BUFFER_SIZE = 32 * 1024;
    /// <summary>
    /// Static, so every instance shares it. Only the first constructor call fills it.
    /// </summary>
    private static string m_downloadPath;

    private readonly WWWQuery m_wwwQuery;

    private string m_url;
    private string m_assetBundleName;
    private string m_hashCodeString;
    private uint m_crc;
    private long m_totalBytes;

    /// <summary>
    /// Shared by all reads of one download. Only one read is in flight at a time because OnRead
    /// issues the next BeginRead only after it has consumed the previous one.
    /// </summary>
    private readonly byte[] m_buffer = new byte[BUFFER_SIZE];
    private DownloadErrorType m_errorType;
    private string m_errorMsg;
    /// <summary>
    /// Attempts since the last reset. It decides between an automatic retry and a prompt.
    /// </summary>
    protected int m_tryCountWithoutQuery;
    private readonly AssetBundleExtractThread m_extractThread;

    /// <summary>
    /// Contract for each state: Start on entry, and Update every frame until it returns false.
    /// GetNextState is read only after Update returns false, and End runs on exit through
    /// ChangeState. RequestAbort calls Abort instead of End.
    /// </summary>
    private interface InnerState
    {
        void Start(RetryWebDownload owner);
        bool Update();
        void End();
        InnerState GetNextState();
        void Abort();
    }

    private InnerState m_state;

    /// <summary>
    /// Update always returns true, so this state never leaves on its own. Only Download or
    /// RequestAbort replace it.
    /// </summary>
    private class IdleState : InnerState
    {
        public IdleState()
        {
        }

        public void Start(RetryWebDownload owner)
        {
        }

        public bool Update()
        {
            return true;
        }

        public void End()
        {
        }

        public InnerState GetNextState()
        {
            return null;
        }

        public void Abort()
        {
        }
    }

    /// <summary>
    /// One download attempt. Its callbacks store the outcome in m_nextState, and Update returns
    /// false once that is set.
    /// </summary>
    private class DownloadState : InnerState
    {
        private RetryWebDownload m_owner;
        private long m_downloadBytes;
        private ReuseCrc32 m_crcComputer;
        private float m_sameProgressTime;
        private WebRequest m_request;
        private WebResponse m_response;
        private Stream m_responseStream;
        private Stream m_tempFileStream;
        private string m_tempFilePath;
        /// <summary>
        /// Starts true, so any close discards the partial file. Only a CRC match in SaveAssetBundle
        /// clears it.
        /// </summary>
        private bool m_deleteTempFile = true;
        /// <summary>
        /// Written by callbacks and by Update, always under lock(this).
        /// </summary>
        private InnerState m_nextState;

        public DownloadState()
        {
        }

        public long DownloadBytes { get { return m_downloadBytes; } }

        private void ChangeNextState(InnerState state)
        {
            m_nextState = state;
        }

        public void Start(RetryWebDownload owner)
        {
            m_owner = owner;

            // If carrier data must be confirmed first, no file or request is created and the
            // attempt is not counted. Update sees the same condition on the next frame and
            // switches to QueryAllowCarrierDataState.
            if (NeedQueryAllowCarrierData())
            {
                return;
            }

            // Clears any error left by an earlier attempt. A null message is not logged.
            m_owner.SetError(DownloadErrorType.None, null);
            m_downloadBytes = 0;
            m_sameProgressTime = 0f;
            m_crcComputer = new ReuseCrc32();
            // A fresh GUID name, so attempts and parallel downloads never share a temp file.
            m_tempFilePath = AssetBundlePaths.TempPath + Guid.NewGuid() + ".ab";
            m_tempFileStream = File.Create(m_tempFilePath, BUFFER_SIZE);
            m_owner.m_tryCountWithoutQuery++;
            Util.DevLogFormat("try {0} download.", m_owner.m_url);

            if (!CreateWebReq())
            {
                return;
            }
        }

        private bool CreateWebReq()
        {
            try
            {
                m_request = WebRequest.Create(new Uri(m_owner.m_url));
                // -1 means no timeout. Stalls are detected by CheckTimeOut instead.
                m_request.Timeout = -1;
                m_request.Proxy = null;

                if (m_request is HttpWebRequest)
                {
                    // Forces the bundle to come from the server and not from an HTTP cache.
                    m_request.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                }

                m_request.Method = "GET";

                // OnResponse runs once headers arrive. The request is passed as the async state so
                // it can be ended there.
                m_request.BeginGetResponse(OnResponse, m_request);
            }
            catch (Exception e)
            {
                UnhandledError(e);
                // UnhandledError has already chosen the retry state.
                return false;
            }

            return true;
        }

        private int RemainReadBytes
        {
            // Reads never go past the expected size. For example, with a total of 70000 and 65536
            // downloaded, the next read asks for 4464 bytes.
            get { return Math.Min(BUFFER_SIZE, (int)(m_owner.m_totalBytes - m_downloadBytes)); }
        }

        private void OnResponse(IAsyncResult result)
        {
            lock (this)
            {
                // A null request means End, Abort or SaveAssetBundle has already closed this
                // attempt, so a late callback does nothing.
                if (m_request == null)
                {
                    return;
                }

                try
                {
                    var req = (WebRequest)result.AsyncState;
                    m_response = req.EndGetResponse(result);

                    if (m_response == null)
                    {
                        NoResponseError();
                        return;
                    }

                    m_responseStream = m_response.GetResponseStream();

                    if (m_responseStream == null || !m_responseStream.CanRead)
                    {
                        NoResponseError();
                        return;
                    }

                    // Starts the read chain, which OnRead continues until the expected total or
                    // the end of the stream.
                    m_responseStream.BeginRead(m_owner.m_buffer, 0, RemainReadBytes, OnRead, m_responseStream);
                }
                catch (Exception e)
                {
                    UnhandledError(e);
                }
            }
        }

        private void OnRead(IAsyncResult ar)
        {
            lock (this)
            {
                if (m_responseStream == null)
                {
                    return;
                }

                try
                {
                    // Any completed read counts as progress and restarts the stall timer.
                    m_sameProgressTime = 0f;
                    var readBytes = m_responseStream.EndRead(ar);

                    if (readBytes > 0)
                    {
                        m_downloadBytes += readBytes;
                        m_crcComputer.ComputeHash(m_owner.m_buffer, 0, readBytes);
                        m_tempFileStream.Write(m_owner.m_buffer, 0, readBytes);

                        // Finishes as soon as the exact total has arrived, without waiting for an
                        // end-of-stream read.
                        if (m_downloadBytes == m_owner.m_totalBytes)
                        {
                            SaveAssetBundle();
                        }
                        else
                        {
                            m_responseStream.BeginRead(m_owner.m_buffer, 0, RemainReadBytes, OnRead, m_responseStream);
                        }
                    }
                    else if (m_downloadBytes == m_owner.m_totalBytes)
                    {
                        // This covers a stream that ends while the counts are equal. For example,
                        // with a total of 0, RemainReadBytes asks for 0 bytes, EndRead returns 0,
                        // and the empty file goes to the CRC check.
                        SaveAssetBundle();
                    }
                    else
                    {
                        // The stream ended before the expected total arrived.
                        FileSizeMismatchError();
                    }
                }
                catch (Exception e)
                {
                    UnhandledError(e);
                }
            }
        }

        /// <summary>
        /// A state already queued by a callback is checked first, so a timeout or carrier check
        /// cannot replace a finished result or an error.
        /// </summary>
        public bool Update()
        {
            lock (this)
            {
                if (GetNextState() != null)
                {
                    return false;
                }

                if (NeedQueryAllowCarrierData())
                {
                    return false;
                }

                if (CheckTimeOut())
                {
                    return false;
                }

                return true;
            }
        }

        private void NoResponseError()
        {
            var msg = "No Response. URL:" + m_owner.m_url;
            m_owner.SetError(DownloadErrorType.NoResponse, msg);
            ChangeNextState(GetWaitOrQueryRetryState());
        }

        private void FileSizeMismatchError()
        {
            var msg = string.Format("File size mismatch [{0}]. expected {1} but {2}. URL:{3}",
                m_owner.m_assetBundleName, m_owner.m_totalBytes, m_downloadBytes, m_owner.m_url);
            m_owner.SetError(DownloadErrorType.FileSizeMismatch, msg);
            ChangeNextState(GetWaitOrQueryRetryState());
        }

        private void UnhandledError(Exception e)
        {
            // Once the request is closed, exceptions from its teardown are ignored, so they record
            // no error and queue no retry.
            if (Closed)
            {
                return;
            }

            var msg = string.Format("[{0}] {1} URL:{2}", e.GetType(), e.Message, m_owner.m_url);
            m_owner.SetError(DownloadErrorType.Unhandled, msg);
            ChangeNextState(GetWaitOrQueryRetryState());
        }

        private bool CheckTimeOut()
        {
            // Called once per frame. If 15 unscaled seconds pass with no read callback, the
            // attempt ends as a timeout and goes to a retry state.
            if (m_sameProgressTime > SameProgressWaitTimeLimit)
            {
                var msg = string.Format("Download Timeout. URL {0}", m_owner.m_url);
                m_owner.SetError(DownloadErrorType.Timeout, msg);
                ChangeNextState(GetWaitOrQueryRetryState());
                return true;
            }

            m_sameProgressTime += Time.unscaledDeltaTime;
            return false;
        }

        /// <summary>
        /// True only when a query exists, carrier data has not been allowed, and the device is on a
        /// carrier network. It queues the carrier-data prompt as the next state.
        /// </summary>
        private bool NeedQueryAllowCarrierData()
        {
            if (m_owner.m_wwwQuery == null)
            {
                return false;
            }

            if (m_owner.m_wwwQuery.AllowCarrierData)
            {
                return false;
            }

            if (Application.internetReachability != NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                return false;
            }

            ChangeNextState(new QueryAllowCarrierDataState());
            return true;
        }

        private InnerState GetWaitOrQueryRetryState()
        {
            if (m_owner.m_tryCountWithoutQuery < TryCountLimitWithoutQuery)
            {
                return new WaitRetryState();
            }

            return new QueryRetryState();
        }

        private void SaveAssetBundle()
        {
            // The CRC is read from the four hash bytes in the machine's byte order and compared
            // with the expected value given to Download.
            var crc = BitConverter.ToUInt32(m_crcComputer.Hash, 0);

            if (crc != m_owner.m_crc)
            {
                var msg = string.Format("CRC Mismatch. expected {0} but {1}. URL {2}", m_owner.m_crc, crc,
                    m_owner.m_url);
                m_owner.SetError(DownloadErrorType.CRC, msg);
                ChangeNextState(GetWaitOrQueryRetryState());
            }
            else
            {
                // The flag must be cleared before CloseWebReq, or the close would delete the file.
                // The close also flushes and closes the temp stream before the extractor gets the
                // path.
                m_deleteTempFile = false;
                CloseWebReq();
                m_owner.RequestExtract(m_tempFilePath);
                ChangeNextState(new DoneState());
            }
        }

        /// <summary>
        /// Runs when ChangeState leaves this state. It closes the request and streams, and deletes
        /// the temp file unless SaveAssetBundle handed it off.
        /// </summary>
        public void End()
        {
            lock (this)
            {
                CloseWebReq();
            }
        }

        private void CloseWebReq()
        {
            if (m_request != null)
            {
                // The field is cleared first: the abort's callback runs at once and must find the
                // request closed.
                var request = m_request;
                m_request = null;

                if (request is HttpWebRequest)
                {
                    request.Abort();
                }
            }

            // The response, response stream and temp file stream are each closed once and nulled,
            // so a second close skips them.
            if (m_response != null)
            {
                m_response.Close();
                m_response = null;
            }

            if (m_responseStream != null)
            {
                m_responseStream.Close();
                m_responseStream = null;
            }

            if (m_tempFileStream != null)
            {
                m_tempFileStream.Flush();
                m_tempFileStream.Close();
                m_tempFileStream = null;
            }

            if (m_deleteTempFile)
            {
                AssetBundleUtil.DeleteFile(m_tempFilePath);
            }
        }

        public InnerState GetNextState()
        {
            return m_nextState;
        }

        private bool Closed { get { return m_request == null; } }

        public void Abort()
        {
            lock (this)
            {
                Util.DevLog("[Req Abort] " + m_owner.m_assetBundleName);
                // Forces deletion even for a file already passed to RequestExtract while the state
                // change was still pending.
                m_deleteTempFile = true;
                CloseWebReq();
            }
        }
    }

    /// <summary>
    /// Waits WaitTimeLimit seconds (7) without a prompt, then starts a fresh DownloadState.
    /// </summary>
    private class WaitRetryState : InnerState
    {
        private float m_waitTime;

        public WaitRetryState()
        {
        }

        public void Start(RetryWebDownload owner)
        {
            Util.DevLogFormat("wait retry time. {0}.", owner.m_url);
        }

        public bool Update()
        {
            m_waitTime += Time.unscaledDeltaTime;
            return m_waitTime < WaitTimeLimit;
        }

        public void End()
        {
        }

        public InnerState GetNextState()
        {
            return new DownloadState();
        }

        public void Abort()
        {
        }
    }

    /// <summary>
    /// Holds a download that has failed TryCountLimitWithoutQuery times until the user confirms a
    /// retry. Waiting instances of every downloader go into one static pool.
    /// </summary>
    private class QueryRetryState : InnerState
    {
        private RetryWebDownload m_owner;
        private bool m_wait = true;

        public QueryRetryState()
        {
        }

        static readonly List<QueryRetryState> g_retryStatePool = new List<QueryRetryState>();

        public void Start(RetryWebDownload owner)
        {
            Util.DevLogFormat("wait confirm retry. {0}.", owner.m_url);
            m_owner = owner;
            // After a confirmed retry, the next DownloadState counts from 1. This allows three
            // more automatic retries before the user is asked again.
            m_owner.m_tryCountWithoutQuery = 0;
            g_retryStatePool.Add(this);
            QueryRetry();
        }

        private void QueryRetry()
        {
            // With no query object, the retry is confirmed at once, and the next Update moves on
            // to a new download.
            if (m_owner.m_wwwQuery == null)
            {
                ConfirmRetry();
                return;
            }

            m_owner.m_wwwQuery.QueryRetry(m_owner.m_assetBundleName, m_owner.m_errorType, ConfirmRetry);
        }

        private void ConfirmRetry()
        {
            // Releases every pooled state, not only this one. One answer to the shared dialog
            // therefore resumes all downloads waiting for it.
            var retryList = g_retryStatePool.ToList();
            retryList.ForEach(x => x.Retry());
        }

        private void Retry()
        {
            m_wait = false;
        }

        public bool Update()
        {
            return m_wait;
        }

        /// <summary>
        /// Leaving the pool means a later confirmation cannot release this state. Abort reuses this
        /// for the same reason.
        /// </summary>
        public void End()
        {
            g_retryStatePool.Remove(this);
        }

        public InnerState GetNextState()
        {
            return new DownloadState();
        }

        public void Abort()
        {
            End();
        }
    }

    /// <summary>
    /// Entered only from NeedQueryAllowCarrierData, so m_wwwQuery is non-null here. It waits until
    /// carrier data is allowed or the device leaves the carrier network, then starts a fresh
    /// download.
    /// </summary>
    private class QueryAllowCarrierDataState : InnerState
    {
        private RetryWebDownload m_owner;

        public QueryAllowCarrierDataState()
        {
        }

        public void Start(RetryWebDownload owner)
        {
            Util.DevLogFormat("wait carrier data allow. {0}.", owner.m_url);
            m_owner = owner;
            QueryAllowCarrierData();
        }

        public bool Update()
        {
            if (m_owner.m_wwwQuery.AllowCarrierData)
            {
                return false;
            }

            if (Application.internetReachability != NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                return false;
            }

            return true;
        }

        private void QueryAllowCarrierData()
        {
            if (m_owner.m_wwwQuery == null)
            {
                return;
            }

            m_owner.m_wwwQuery.QueryAllowCarrierData(m_owner.m_assetBundleName, ConfirmAllowCarrierData);
        }

        private void ConfirmAllowCarrierData()
        {
            if (m_owner.m_wwwQuery == null)
            {
                return;
            }
        }

        public void End()
        {
            // Closes the prompt even when the state ends because the network changed rather than
            // because the user answered.
            m_owner.m_wwwQuery.Close();
        }

        public InnerState GetNextState()
        {
            return new DownloadState();
        }

        public void Abort()
        {
        }
    }

    /// <summary>
    /// Terminal until Idle, Download or RequestAbort. GetDownloadBytes reports the full total here.
    /// </summary>
    private class DoneState : InnerState
    {
        public DoneState()
        {
        }

        public void Start(RetryWebDownload owner)
        {
            Util.DevLogFormat("success {0} download.", owner.m_url);
        }

        public bool Update()
        {
            return true;
        }

        public void End()
        {
        }

        public InnerState GetNextState()
        {
            return null;
        }

        public void Abort()
        {
        }
    }

    /// <summary>
    /// Terminal state after RequestAbort. IsAbort becomes true only once the extract thread has
    /// also stopped.
    /// </summary>
    private class WaitAbortState : InnerState
    {
        public WaitAbortState()
        {
        }

        public void Start(RetryWebDownload owner)
        {
        }

        public bool Update()
        {
            return true;
        }

        public void End()
        {
        }

        public InnerState GetNextState()
        {
            return null;
        }

        public void Abort()
        {
        }
    }

    public RetryWebDownload(WWWQuery wwwQuery, CompleteExtractCounter completeExtractCounter)
    {
        m_state = new IdleState();
        m_wwwQuery = wwwQuery;

        if (m_downloadPath == null)
        {
            m_downloadPath = AssetBundlePaths.RootFullPath;
        }

        m_extractThread = new AssetBundleExtractThread(completeExtractCounter);
    }

    /// <summary>
    /// Start may itself queue a next state, as DownloadState does for carrier data. That state is
    /// acted on at the next Update.
    /// </summary>
    void ChangeState(InnerState state)
    {
        m_state.End();
        m_state = state;
        m_state.Start(this);
    }

    public void Idle()
    {
        ChangeState(new IdleState());
    }

    /// <summary>
    /// Resets the attempt count. ChangeState ends whatever state was running, which closes an
    /// active request.
    /// </summary>
    public void Download(string url, string assetBundleName, Hash128 hashCode, uint crc, long totalBytes)
    {
        m_url = url;
        m_assetBundleName = assetBundleName;
        m_hashCodeString = hashCode.ToString();
        m_crc = crc;
        m_totalBytes = totalBytes;
        m_tryCountWithoutQuery = 0;

        ChangeState(new DownloadState());
    }

    /// <summary>
    /// At most one transition per call. The new state's Update first runs on the following call.
    /// </summary>
    public void Update()
    {
        if (!m_state.Update())
        {
            var nextState = m_state.GetNextState();
            ChangeState(nextState);
        }
    }

    public bool IsDone { get { return (m_state is DoneState); } }
    public bool IsIdle { get { return (m_state is IdleState); } }
    public bool IsAbort { get { return ((m_state is WaitAbortState) && m_extractThread.IsAlive == false); } }

    /// <summary>
    /// Returns the caller's total when done and the bytes read so far while downloading. It returns
    /// 0 in every waiting state, so reported progress drops to 0 between attempts.
    /// </summary>
    public long GetDownloadBytes(long totalDownloadBytes)
    {
        if (m_state is DoneState)
        {
            return totalDownloadBytes;
        }

        if (m_state is DownloadState)
        {
            var state = m_state as DownloadState;
            return state.DownloadBytes;
        }

        return 0;
    }

    /// <summary>
    /// Logs the message only if it is non-null, and always stores the type and message for
    /// ErrorType and ErrorMsg.
    /// </summary>
    private void SetError(DownloadErrorType errorType, string msg)
    {
        if (msg != null)
        {
            Debug.LogError(msg);
        }

        m_errorType = errorType;
        m_errorMsg = msg;
    }

    public string ErrorMsg { get { return m_errorMsg; } }
    public DownloadErrorType ErrorType { get { return m_errorType; } }

    void RequestExtract(string tempFilePath)
    {
        // The extractor receives the temp file, the bundle's final path and the hash string
        // captured by Download.
        m_extractThread.Request(tempFilePath, AssetBundleUtil.AssetBundleFullPath(m_assetBundleName), m_hashCodeString);
    }

    public void RequestExtractEnd()
    {
        m_extractThread.RequestEnd();
    }

    public bool ExtractIsEnd { get { return m_extractThread.IsAlive == false; } }

    /// <summary>
    /// The extractor is stopped first. Setting m_state directly skips End and Start, so Abort alone
    /// closes the request or leaves the shared retry wait.
    /// </summary>
    public void RequestAbort()
    {
        m_extractThread.RequestAbort();
        m_state.Abort();
        m_state = new WaitAbortState();
    }
}
