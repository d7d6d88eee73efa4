using System.Collections.Generic;
using Assets.Script.Engine;
using UnityEngine;

namespace DividedDownload
{
	/// <summary>
	/// Downloads or deletes the asset bundles of the chosen world-map areas. A download fetches every
	/// missing bundle of the areas at once, each through its RetryWebDownload, and ends when the last
	/// one is in place; a delete removes the installed ones. Each shows its notice dialog while it
	/// runs and closes it at the end; the downloads stay listed until the next one, so that the
	/// notice shows the last count and progress while it fades out. Update drives it.
	/// </summary>
	public class DividedDownloadManager
	{
		private readonly List<RetryWebDownload> m_downloads = new List<RetryWebDownload>();
		private readonly List<long> m_bytes = new List<long>();
		private CompleteExtractCounter m_counter;
		private long m_totalBytes;
		private bool m_abort;
		private bool m_downloading;
		private List<string[]> m_deleteList;
		private DivisionDownloadNoticeDialog m_downloadNotice;
		private DivisionDeleteNoticeDialog m_deleteNotice;

		public bool IsIdle { get { return !m_downloading && m_deleteList == null; } }

		public float Progress
		{
			get
			{
				long bytes = 0;
				for (int i = 0; i < m_downloads.Count; i++)
				{
					bytes += m_downloads[i].GetDownloadBytes(m_bytes[i]);
				}

				return m_totalBytes > 0 ? (float)bytes / m_totalBytes : 1f;
			}
		}

		/// <summary>
		/// The download notice shows the progress; its cancel asks whether to abort.
		/// </summary>
		public void Download(int[] areas)
		{
			if (!IsIdle)
			{
				return;
			}

			Download(areas, new WwwQueryForInGame(null, null, null));
			if (!IsIdle)
			{
				m_downloadNotice = Engine.Instance.UIContainer.CreateDivisionDownloadNoticeDialog(QueryAbort, () => Progress,
					() => UIStringDatas.GetStringData(UIStringDatas.StringData.AreaDownloadText2, (int)(Progress * 100)),
					() => UIStringDatas.GetStringData(UIStringDatas.StringData.AreaDownloadText1, m_counter.Count, m_downloads.Count));
			}
		}

		/// <summary>
		/// Starts the downloads without a notice (the booting screen shows the progress itself).
		/// </summary>
		public void Download(int[] areas, WWWQuery query)
		{
			m_downloads.Clear();
			m_bytes.Clear();
			m_counter = new CompleteExtractCounter();
			m_totalBytes = 0;
			m_abort = false;
			foreach (string[] bundle in InstallState.GetBundles(areas, false))
			{
				long bytes = long.Parse(bundle[1]);
				RetryWebDownload download = new RetryWebDownload(query, m_counter);
				download.Download(InstallState.URL + bundle[0], bundle[0], Hash128.Parse(bundle[3]), uint.Parse(bundle[2]), bytes);
				m_downloads.Add(download);
				m_bytes.Add(bytes);
				m_totalBytes += bytes;
			}

			m_downloading = m_downloads.Count > 0;
		}

		public void Delete(int[] areas)
		{
			if (!IsIdle)
			{
				return;
			}

			m_deleteList = InstallState.GetBundles(areas, true);
			m_deleteNotice = Engine.Instance.UIContainer.CreateDivisionDeleteNoticeDialog(
				UIStringDatas.GetStringData(UIStringDatas.StringData.AreaDeleteText1));
		}

		private void QueryAbort()
		{
			Engine.Instance.UIContainer.CreateConfirmCancelNoticeDialog(0, UIStringDatas.GetStringData(UIStringDatas.StringData.Notice),
				UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm),
				UIStringDatas.GetStringData(UIStringDatas.StringData.DownloadExitText1), Abort, null);
		}

		private void Abort()
		{
			m_abort = true;
			m_downloads.ForEach(download => download.RequestAbort());
		}

		/// <summary>
		/// A delete runs the frame after its notice opened. A download ends when every bundle is
		/// extracted, or when every downloader has stopped after an abort.
		/// </summary>
		public void Update()
		{
			if (m_deleteList != null)
			{
				m_deleteList.ForEach(bundle => AssetBundleUtil.DeleteFile(AssetBundleUtil.AssetBundleFullPath(bundle[0])));
				m_deleteList = null;
				if (m_deleteNotice != null)
				{
					m_deleteNotice.Close();
				}
			}

			if (!m_downloading)
			{
				return;
			}

			m_downloads.ForEach(download => download.Update());
			if (m_abort ? m_downloads.TrueForAll(download => download.IsAbort) : m_counter.Count == m_downloads.Count)
			{
				m_downloads.ForEach(download => download.RequestExtractEnd());
				m_downloading = false;
				if (m_downloadNotice != null)
				{
					m_downloadNotice.Close();
				}
			}
		}
	}
}
