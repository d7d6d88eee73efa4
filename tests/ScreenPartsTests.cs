/*
 * Tests small screen parts: WwwQueryForInGame download prompts, the earned-gold notice,
 * ButtonRenderer and the world map button's new badge. The constructor creates the world again for
 * each test, since xUnit makes a new class instance for every test. The badge test changes
 * PlayerPrefs, stage stars and a formula value, and puts them back before it ends.
 */
using ServerLibrary.Packets;
using UnityEngine;
using Xunit;

public class ScreenPartsTests : GameTest
{
	public ScreenPartsTests()
	{
		World.Create();
	}

	[Fact]
	public void RetryPromptRunsTheCallersCallbacksInOrderOnTheFirstConfirmOnly()
	{
		string calls = "";
		// Each callback appends a word, so the final string shows both which callbacks ran and in
		// what order.
		WwwQueryForInGame query = new WwwQueryForInGame(() => calls += "query", () => calls += " confirm", () => calls += " cancel");
		query.QueryRetry("map1", DownloadErrorType.CRC, () => calls += " retry");
		NormalDialog dialog = Shown<NormalDialog>();
		Assert.Equal("Download Failed", dialog.m_titleLabel.text);
		Assert.Equal("Retry", dialog.m_confirmButtonLabel.text);
		Assert.Equal("map1 is damaged. Try again?", dialog.m_infoLabel.text);
		// Confirm is clicked twice, yet "query retry confirm" appears only once, so only the first
		// confirm runs the callbacks.
		UICamera.Click(dialog.m_confirmButton.gameObject);
		UICamera.Click(dialog.m_confirmButton.gameObject);
		Frames(5);
		Assert.Equal("query retry confirm", calls);
		Assert.True(dialog == null);
	}

	[Fact]
	public void CarrierDataPromptCancelsAndQueryCloses()
	{
		bool cancelled = false;
		WwwQueryForInGame query = new WwwQueryForInGame(null, null, () => cancelled = true);
		query.QueryAllowCarrierData("map2", null);
		NormalDialog dialog = Shown<NormalDialog>();
		Assert.Equal("Mobile Data", dialog.m_titleLabel.text);
		Assert.Equal("Continue", dialog.m_confirmButtonLabel.text);
		// Cancelling the carrier-data prompt calls the cancel callback and leaves AllowCarrierData
		// false.
		UICamera.Click(dialog.m_cancelButton.gameObject);
		Assert.True(cancelled);
		Assert.False(query.AllowCarrierData);

		query.QueryRetry("map2", DownloadErrorType.Timeout, null);
		// Close removes the retry prompt that is still open, so no NormalDialog is left after five
		// frames.
		query.Close();
		Frames(5);
		Assert.Null(Shown<NormalDialog>());
	}

	[Fact]
	public void EarnedGoldNoticeShowsItsValueThenFadesAndGoes()
	{
		EarnedGoldNoticeLabel notice = Prefabs.Scene<EarnedGoldNoticeLabel>();
		notice.SetData("+100", 1f);
		// After nine frames the label is still at full alpha. By fifteen the notice has faded and
		// destroyed itself.
		Frames(9);
		Assert.Equal("+100", notice.m_earnedGoldLabel.text);
		Assert.Equal(1f, notice.m_earnedGoldLabel.alpha);
		Frames(6);
		Assert.True(notice == null);
	}

	[Fact]
	public void ButtonRendererShowsItsTitleReportsItsIndexAndGoesOnDispose()
	{
		ButtonRenderer renderer = Prefabs.Scene<ButtonRenderer>();
		UIButton button = Prefabs.Child<UIButton>("button", renderer.gameObject);
		World.OnClick(button, renderer, "onButtonClick", false);
		int clicked = -1;
		renderer.setData(new ButtonRendererData { _buttonIndex = 2, _titleLabel = "Village" }, i => clicked = i);
		Assert.Equal("Village", renderer._titleLabel.text);
		UICamera.Click(button.gameObject);
		Assert.Equal(2, clicked);
		renderer.Dispose();
		Frames(1);
		Assert.True(renderer == null);
	}

	[Fact]
	public void WorldMapBadgeFollowsArea2UnlockAndBadgeFlagsWhileTheLockSettingIsOn()
	{
		int[] stagesBeforeArea2 = { 1001, 1002, 1003, 1004 };
		PlayerPrefs.DeleteKey(MapTable.BadgeKey(WorldMapDisplayType.NormalStage2));
		// With no badge key saved and area 2 still locked, the badge is switched off.
		Assert.False(Badge(true));

		foreach (int id in stagesBeforeArea2)
			MapTable.SetStageStar(new MapID(id), 3);
		// Clearing the four stages before area 2 with three stars turns the badge on. Saving the
		// key at 549 marks it as already seen, so it goes off again.
		Assert.True(Badge(false));

		PlayerPrefs.SetInt(MapTable.BadgeKey(WorldMapDisplayType.NormalStage2), 1);
		Assert.False(Badge(true));

		// With the area-2 lock formula at 0, the badge stays on even though the key is saved.
		LocalFormulaTable.Get(LocalFormulaDataTitle.NormalStageArea2Lock).Value = 0;
		Assert.True(Badge(true));

		LocalFormulaTable.Get(LocalFormulaDataTitle.NormalStageArea2Lock).Value = 1;
		PlayerPrefs.DeleteKey(MapTable.BadgeKey(WorldMapDisplayType.NormalStage2));
		foreach (int id in stagesBeforeArea2)
			MapTable.SetStageStar(new MapID(id), 0);
	}

	/// <summary>
	/// Builds a new button with its badge preset, steps one frame and reads the badge back. The
	/// result shows what the button itself chose.
	/// </summary>
	private static bool Badge(bool shownBefore)
	{
		WorldMapButton button = Prefabs.Scene<WorldMapButton>();
		button.NewBadge.SetActive(shownBefore);
		Frames(1);
		return button.NewBadge.activeSelf;
	}
}
