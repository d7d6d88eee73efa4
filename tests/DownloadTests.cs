/*
 * Exercises RetryWebDownload and the split download UI against a local FileServer. The server's
 * Files map decides what each request receives, and its Requests counter shows how many requests
 * were made. Each single-file test calls Download with a URL, a bundle name, a hash, an expected
 * CRC and a size of 9. It then calls Update inside Until, because the download only moves forward
 * when Update is called. The split tests set up areas with SplitDownloadWorld, which publishes a
 * patch list through InstallState, and then drive DivisionDownloadDialog or DividedDownloadManager
 * with clicks and frames.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Assets.Script.Engine;
using DividedDownload;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

public class DownloadTests : GameTest
{
	/// <summary>
	/// xUnit builds a new test-class instance for each test, so each test gets its own server on
	/// its own free port and its own request count.
	/// </summary>
	private readonly FileServer m_server = new FileServer();

	public override void Dispose()
	{
		// Closes the listener before the base class tears down the rest of the test world.
		m_server.Dispose();
		base.Dispose();
	}

	[Fact]
	public void ServedFileArrivesPassesItsCrcAndIsExtracted()
	{
		m_server.Files["a.ab"] = Encoding.ASCII.GetBytes("123456789");
		CompleteExtractCounter counter = new CompleteExtractCounter();
		RetryWebDownload download = new RetryWebDownload(null, counter);
		// The CRC and size passed here are what the served bytes are checked against; this test
		// expects "123456789" to match both.
		download.Download(m_server.Url + "a.ab", "a", new Hash128(), 0xCBF43926, 9);
		// Update is called on every poll because nothing moves without it; the test waits for both
		// the download finishing and the counter recording exactly one extraction.
		Until(() => { download.Update(); return download.IsDone && counter.Count == 1; });

		// Asked about a 9-byte total, the finished download reports all 9 bytes.
		Assert.Equal(9, download.GetDownloadBytes(9));
		Assert.Equal("123456789", File.ReadAllText(AssetBundleUtil.AssetBundleFullPath("a")));
		// Extraction is ended explicitly, and the test waits for ExtractIsEnd so the test does not
		// finish while extraction is still running.
		download.RequestExtractEnd();
		Until(() => download.ExtractIsEnd);
	}

	[Fact]
	public void ShortOrWrongFileIsRetriedThenTheQueryAsks()
	{
		// The query shows a NormalDialog, which needs the Engine's UI to exist.
		World.Create();
		// Serves 5 bytes where 9 are expected, so the first failure is a size mismatch.
		m_server.Files["b.ab"] = Encoding.ASCII.GetBytes("12345");
		RetryWebDownload download = new RetryWebDownload(new WwwQueryForInGame(null, null, null), new CompleteExtractCounter());
		download.Download(m_server.Url + "b.ab", "b", new Hash128(), 0xCBF43926, 9);
		Until(() => { download.Update(); return download.ErrorType == DownloadErrorType.FileSizeMismatch; });
		// Now the size is 9 but the last digit differs, so later attempts fail the CRC check
		// instead.
		m_server.Files["b.ab"] = Encoding.ASCII.GetBytes("123456780");
		Until(() => { download.Update(); return Shown<NormalDialog>() != null; });

		// The size failures and the CRC failures together took four requests before the query
		// asked the user, so these retries happened without any dialog.
		Assert.Equal(4, m_server.Requests);
		Assert.Equal(DownloadErrorType.CRC, download.ErrorType);
		// The correct bytes are in place before confirming, so the single retry that the confirm
		// triggers succeeds, giving 5 requests in total.
		m_server.Files["b.ab"] = Encoding.ASCII.GetBytes("123456789");
		UICamera.Click(Shown<NormalDialog>().m_confirmButton.gameObject);
		Until(() => { download.Update(); return download.IsDone; });
		Assert.Equal(5, m_server.Requests);
	}

	[Fact]
	public void StalledDownloadReportsTimeout()
	{
		// Port 0 picks a free port. Nothing ever accepts or answers on this listener, so the HTTP
		// request stalls instead of failing quickly.
		TcpListener stalled = new TcpListener(IPAddress.Loopback, 0);
		stalled.Start();
		RetryWebDownload download = new RetryWebDownload(null, new CompleteExtractCounter());
		download.Download("http://" + stalled.LocalEndpoint + "/e.ab", "e", new Hash128(), 0xCBF43926, 9);
		Until(() => { download.Update(); return download.ErrorType != DownloadErrorType.None; }, 1f);
		// The listener is stopped only after the error has been seen, so the error comes from the
		// stall and not from a refused connection.
		stalled.Stop();
		Assert.Equal(DownloadErrorType.Timeout, download.ErrorType);
	}

	[Fact]
	public void CarrierNetworkIsAskedBeforeDownloading()
	{
		World.Create();
		// Setting carrier-data reachability makes the download ask the user before it sends any
		// request.
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		m_server.Files["c.ab"] = Encoding.ASCII.GetBytes("123456789");
		WWWQuery query = new WwwQueryForInGame(null, null, null);
		RetryWebDownload download = new RetryWebDownload(query, new CompleteExtractCounter());
		download.Download(m_server.Url + "c.ab", "c", new Hash128(), 0xCBF43926, 9);
		download.Update();

		Assert.Equal("No Wi-Fi connection. Download c over mobile data?", Shown<NormalDialog>().m_infoLabel.text);
		Assert.Equal(0, m_server.Requests);
		UICamera.Click(Shown<NormalDialog>().m_confirmButton.gameObject);
		Until(() => { download.Update(); return download.IsDone; });
		// Confirming the question records the user's consent on the query object itself.
		Assert.True(query.AllowCarrierData);
	}

	[Fact]
	public void AbortStopsTheDownload()
	{
		// Removes any file left by an earlier run, so the final File.Exists check reflects only
		// this download.
		AssetBundleUtil.DeleteFile(AssetBundleUtil.AssetBundleFullPath("d"));
		m_server.Files["d.ab"] = Encoding.ASCII.GetBytes("123456789");
		RetryWebDownload download = new RetryWebDownload(null, new CompleteExtractCounter());
		download.Download(m_server.Url + "d.ab", "d", new Hash128(), 0xCBF43926, 9);
		// The abort is requested right after Download, before any Update has been called.
		download.RequestAbort();
		// The sleep and frames give any work already started time to settle before the state is
		// read.
		Thread.Sleep(200);
		Frames(10);
		download.Update();

		Assert.True(download.IsAbort);
		Assert.Equal(0, download.GetDownloadBytes(9));
		Assert.False(File.Exists(AssetBundleUtil.AssetBundleFullPath("d")));
	}

	/// <summary>
	/// The Engine with its DataManager (three world-map areas) and the split download's prefabs; the
	/// patch list has one bundle for area 1, two for area 2 (installed) and one for area 3.
	/// </summary>
	private void SplitDownloadWorld()
	{
		// Creating the world gives the Engine whose DataManager and UIContainer the dialogs below
		// use.
		Engine engine = World.Create();
		Data(engine).m_worldmapNamesLength = 3;
		DivisionDownloadDialog dialog = Prefabs.Bundle<DivisionDownloadDialog>(UIBundleType.DivisionDownloadDialog);
		DivisionDownloadRanderer row = Prefabs.Asset<DivisionDownloadRanderer>();
		// The row and the dialog are built from prefabs here, so their toggle and buttons are
		// connected to their handler methods by name.
		row.m_toggle.onChange.Add(new EventDelegate(row, "ToggleChange"));
		World.OnClick(row.m_downloadButton, row, "OnClickDownload", false);
		World.OnClick(row.m_deleteButton, row, "OnClickDelete", false);
		dialog.m_divisionDownloadRanderer = row;
		World.OnClick(dialog.m_selectDownloadButton, dialog, "OnSelectDownload", false);
		World.OnClick(dialog.m_selectDeleteButton, dialog, "OnSelectDelete", false);
		Prefabs.Bundle<DivisionDownloadNoticeDialog>(UIBundleType.DivisionDownloadNoticeDialog);
		engine.UIContainer.m_divisionDeleteNoticeDialog = Prefabs.Asset<DivisionDeleteNoticeDialog>();

		string[] names = { "area1", "area2a", "area2b", "area3" };
		string[] list = new string[4];
		for (int i = 0; i < 4; i++)
		{
			AssetBundleUtil.DeleteFile(AssetBundleUtil.AssetBundleFullPath(names[i]));
			// The area is picked by index: 0 gets area 1, index 3 gets area 3, and indexes 1 and 2
			// get area 2. So area1→1, area2a→2, area2b→2, area3→3.
			list[i] = m_server.Add(names[i], Encoding.ASCII.GetBytes("bundle " + names[i]), i == 3 ? 3 : i == 0 ? 1 : 2);
		}
		// Add returns one tab-separated line per bundle; the patch list is those lines joined with
		// newlines.
		InstallState.SetPatchList(m_server.Url, string.Join("\n", list));
		File.WriteAllText(AssetBundleUtil.AssetBundleFullPath("area2a"), "x");
		File.WriteAllText(AssetBundleUtil.AssetBundleFullPath("area2b"), "x");
	}

	[Fact]
	public void SplitDownloadDialogListsTheAreasAndDownloadsOrDeletesTheChosenOnes()
	{
		SplitDownloadWorld();
		bool reflashed = false;
		Engine.Instance.UIContainer.CreateDivisionDownloadDialog(() => reflashed = true);
		DivisionDownloadDialog dialog = Object.FindObjectOfType<DivisionDownloadDialog>();
		DivisionDownloadRanderer[] rows = dialog.GetComponentsInChildren<DivisionDownloadRanderer>();

		Assert.Equal(new[] { "Kingdom Forest", "Burning Desert", "Frozen Peaks" }, Array.ConvertAll(rows, row => row.m_mapName.text));
		// Only the uninstalled areas 1 and 3 can be downloaded, and only the installed area 2 can
		// be deleted.
		Assert.Equal(new[] { true, false, true }, Array.ConvertAll(rows, row => row.m_downloadButton.isEnabled));
		Assert.Equal(new[] { false, true, false }, Array.ConvertAll(rows, row => row.m_deleteButton.isEnabled));
		Assert.False(dialog.m_selectDownloadButton.isEnabled || dialog.m_selectDeleteButton.isEnabled);
		// Selecting uninstalled area 1 enables only bulk download. Adding installed area 2 enables
		// both buttons. Deselecting area 1 leaves only bulk delete.
		UICamera.Click(rows[0].m_toggle.gameObject);
		Assert.True(dialog.m_selectDownloadButton.isEnabled && !dialog.m_selectDeleteButton.isEnabled);
		UICamera.Click(rows[1].m_toggle.gameObject);
		Assert.True(dialog.m_selectDownloadButton.isEnabled && dialog.m_selectDeleteButton.isEnabled);
		UICamera.Click(rows[0].m_toggle.gameObject);
		Assert.True(!dialog.m_selectDownloadButton.isEnabled && dialog.m_selectDeleteButton.isEnabled);

		UICamera.Click(rows[2].m_downloadButton.gameObject);
		DivisionDownloadNoticeDialog notice = Object.FindObjectOfType<DivisionDownloadNoticeDialog>();
		// Reads the dialog's private manager and waits until it is idle, meaning the area 3 bundle
		// has been fetched.
		Until(() => Get<DividedDownloadManager>(dialog, "m_manager").IsIdle);
		// One more short frame lets the notice show its final text and percentage before it closes
		// itself.
		Frames(1, 0.05f);
		Assert.Equal("Downloading the chosen areas (1 of 1 done)", notice.m_descriptionLabel.text);
		Assert.Equal("100%", notice.m_progressbarLabel.text);
		Until(() => notice == null);
		Assert.True(InstallState.IsInstalled(3));
		Assert.Equal("bundle area3", File.ReadAllText(AssetBundleUtil.AssetBundleFullPath("area3")));

		// The list redraws after the download and after the delete, dropping the selection.
		rows = dialog.GetComponentsInChildren<DivisionDownloadRanderer>();
		// Area 3 is now installed, so its row offers delete as well.
		Assert.Equal(new[] { false, true, true }, Array.ConvertAll(rows, row => row.m_deleteButton.isEnabled));
		Assert.False(dialog.m_selectDeleteButton.isEnabled);
		UICamera.Click(rows[1].m_toggle.gameObject);
		UICamera.Click(dialog.m_selectDeleteButton.gameObject);
		Assert.Equal("Deleting the data of the chosen areas.", Object.FindObjectOfType<DivisionDeleteNoticeDialog>().m_descriptionLabel.text);
		// The delete notice closes on its own within a few frames, and only area 2 loses its
		// installed state.
		Frames(5);
		Assert.Null(Object.FindObjectOfType<DivisionDeleteNoticeDialog>());
		Assert.False(InstallState.IsInstalled(2));
		Assert.True(InstallState.IsInstalled(3));
		Assert.True(dialog.GetComponentsInChildren<DivisionDownloadRanderer>()[1].m_downloadButton.isEnabled);

		dialog.OnClickHelper();
		Assert.NotNull(Object.FindObjectOfType<HelpDialog>());
		// Cancelling runs the callback passed to CreateDivisionDownloadDialog and destroys the
		// dialog. Unity's == reports a destroyed object as null.
		dialog.OnClickCancel();
		Frames(5);
		Assert.True(reflashed);
		Assert.True(dialog == null);
	}

	[Fact]
	public void DownloadNoticeShowsTheProgressAndCancelAsksToAbort()
	{
		SplitDownloadWorld();
		// Only one of area 2's two bundles remains served; the other gets 404. Progress therefore
		// stops at 1 of 2, which is 50%.
		m_server.Files.Remove("area2b");
		// Removing the local copies makes area 2 uninstalled, so the manager has both bundles to
		// fetch.
		File.Delete(AssetBundleUtil.AssetBundleFullPath("area2a"));
		File.Delete(AssetBundleUtil.AssetBundleFullPath("area2b"));
		DividedDownloadManager manager = new DividedDownloadManager();
		manager.Download(new[] { 2 });
		DivisionDownloadNoticeDialog notice = Object.FindObjectOfType<DivisionDownloadNoticeDialog>();
		Until(() => { manager.Update(); return notice.m_descriptionLabel.text.Contains("1 of 2"); });

		Assert.Equal("Notice", notice.m_titleLabel.text);
		Assert.Equal("50%", notice.m_progressbarLabel.text);
		Assert.Equal(0.5f, notice.m_progressBar.value);
		notice.OnClickCancal();
		Assert.Equal("Stop the download? The areas not finished stay uninstalled.", Shown<NormalDialog>().m_infoLabel.text);
		UICamera.Click(Shown<NormalDialog>().m_confirmButton.gameObject);
		// After confirming the abort, the notice closes, the manager goes idle, and area 2 stays
		// uninstalled because one of its bundles never arrived.
		Until(() => { manager.Update(); return notice == null; });
		Assert.True(manager.IsIdle);
		Assert.False(InstallState.IsInstalled(2));
	}
}
