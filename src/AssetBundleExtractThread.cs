using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// A background thread that moves each downloaded asset bundle to its place. It starts with the
/// first request and waits for more until RequestEnd (after the queued ones) or RequestAbort (at once;
/// the file of a download that completes after it is deleted).
/// </summary>
public class AssetBundleExtractThread
{
	private readonly CompleteExtractCounter m_counter;
	private readonly Queue<string[]> m_requests = new Queue<string[]>();
	private Thread m_thread;
	private bool m_end;
	private bool m_abort;

	public AssetBundleExtractThread(CompleteExtractCounter counter)
	{
		m_counter = counter;
	}

	public bool IsAlive { get { lock (m_requests) { return m_thread != null; } } }

	public void Request(string tempFilePath, string destFullPath, string hashCodeString)
	{
		lock (m_requests)
		{
			if (m_abort)
			{
				AssetBundleUtil.DeleteFile(tempFilePath);
				return;
			}

			m_requests.Enqueue(new[] { tempFilePath, destFullPath, hashCodeString });
			m_end = false;
			Monitor.Pulse(m_requests);

			if (m_thread == null)
			{
				m_thread = new Thread(Run) { IsBackground = true };
				m_thread.Start();
			}
		}
	}

	public void RequestEnd()
	{
		lock (m_requests)
		{
			m_end = true;
			Monitor.Pulse(m_requests);
		}
	}

	/// <summary>
	/// The files still waiting are deleted; a move under way finishes.
	/// </summary>
	public void RequestAbort()
	{
		lock (m_requests)
		{
			m_abort = true;
			foreach (string[] request in m_requests)
			{
				AssetBundleUtil.DeleteFile(request[0]);
			}

			m_requests.Clear();
			RequestEnd();
		}
	}

	private void Run()
	{
		while (true)
		{
			string[] request;
			lock (m_requests)
			{
				while (m_requests.Count == 0 && !m_end)
				{
					Monitor.Wait(m_requests);
				}

				if (m_requests.Count == 0)
				{
					m_thread = null;
					return;
				}

				request = m_requests.Dequeue();
			}

			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(request[1]));
				File.Move(request[0], request[1], true);
				Util.DevLogFormat("extract {0} ({1}).", request[1], request[2]);
				m_counter.Increment();
			}
			catch (Exception e)
			{
				Debug.LogError(e.Message);
			}
		}
	}
}
