/*
 * Drives MailBoxDialog through UIContainer against a GameServer that holds mail, a wallet and an
 * inventory. Mail puts entries on the server, Open copies the server's list into MailBoxManager
 * and opens the dialog, and Rows reads the visible rows by their remaining-time labels. Claims go
 * to the server, and the client's totals are then checked against it. NoticesOneAfterAnother
 * watches the reward notices over 200 frames and checks that they never overlap.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Script.Engine;
using Assets.Script.Equipment.Runestone;
using ServerLibrary.Packets;
using UnityEngine;
using Xunit;

/// <summary>
/// The mail box opened through UIContainer.CreateMailBoxDialog as the camp screen opens it, built as
/// its bundle holds it (tabs, a scroll view of four rows, the top bar), against the game server
/// stand-in's mail, wallet and bag. The client's mail and totals start as the login left them.
/// </summary>
public class MailBoxTests : GameTest
{
	private readonly GameServer m_server = new GameServer();
	private readonly Engine m_engine;
	private MailBoxDialog m_dialog;

	public MailBoxTests()
	{
		// The mail box needs the camp's shop and mail set up on the UIContainer, with the Engine
		// talking to this test's server.
		m_engine = World.Create();
		m_engine.Network = m_server;
		CampScene.Shop();
		CampScene.MailBox(m_engine.UIContainer);
	}

	public override void Dispose()
	{
		// The auction-tab switch lives in a shared table, and one test turns it on; it is set back
		// to 0 so later tests see the default tabs.
		LocalFormulaTable.Get(LocalFormulaDataTitle.UIControl_Mail_AuctionTab).Value = 0;
		base.Dispose();
	}

	private void Mail(long no, MailBoxCategory category, int days, ServerMailContents contents = null, MailType type = MailType.Normal, int mailID = 0)
	{
		// The remaining time is stored in seconds, so 3 days becomes 259200.
		m_server.Mail.Mails.Add(new MailBoxInfo { MailNO = no, MailBoxCategory = category, MailType = type, MailID = mailID, RemainSec = days * 86400L });
		if (contents != null)
			m_server.Mail.Contents[no] = contents;
	}

	private void Open()
	{
		// The client only knows mail that was passed to Refresh, so mail added on the server after
		// this call stays hidden until a refresh.
		m_engine.MailBoxManager.Refresh(m_server.Mail.Mails.ToArray());
		m_engine.UIContainer.CreateMailBoxDialog();
		Frames(2);
		m_dialog = Shown<MailBoxDialog>();
	}

	private string[] Rows()
	{
		// Rows come back in display order as their "Days left" texts, which both names and orders
		// the mail.
		return m_dialog.scrollViewWrap.GetComponentsInChildren<MailBoxListRenderer>().Select(row => row.m_remainLabel.text).ToArray();
	}

	private List<string> NoticesOneAfterAnother()
	{
		List<NoticeWindow> seen = new List<NoticeWindow>();
		// Watches 200 frames. At most one notice may be shown at a time, and each distinct notice
		// is recorded once, in the order it appeared.
		for (int i = 0; i < 200; i++)
		{
			NoticeWindow[] shown = m_engine.UIContainer.GetComponentsInChildren<NoticeWindow>();
			Assert.True(shown.Length <= 1);
			seen.AddRange(shown.Where(notice => !seen.Contains(notice)));
			Frames(1);
		}
		return seen.ConvertAll(notice => notice.m_textLabel.text);
	}

	[Fact]
	public void OpenShowsATabPerCategoryChoosesTheFirstHoldingMailAndFadesIn()
	{
		Mail(1, MailBoxCategory.Tickets, 3);
		Mail(2, MailBoxCategory.Gachas, 1);
		m_engine.MailBoxManager.Refresh(m_server.Mail.Mails.ToArray());
		m_engine.UIContainer.CreateMailBoxDialog();
		// After a single short frame the dialog is still fading in, so its alpha lies between 0.1
		// and 0.9. One more frame completes the fade.
		Frames(1, 0.02f);
		m_dialog = Shown<MailBoxDialog>();
		Assert.InRange(m_dialog.GetComponent<UIPanel>().alpha, 0.1f, 0.9f);
		Frames(1);

		Assert.Equal(4, m_dialog.tabContainer.tabbuttons.Count(tab => tab.gameObject.activeSelf));
		Assert.Equal(new[] { "Gifts", "Tickets" }, m_dialog.tabContainer.tabbuttons.Take(2).Select(tab => tab.m_titleLabel.text));
		// Gifts holds no mail and Tickets does, so the Tickets tab (index 1) is the one chosen.
		Assert.Equal(1, m_dialog.tabContainer.selectedTabbuttonIndex);
		Assert.Equal("Mail is kept for 30 days.", m_dialog.infoLabel.text);
		Assert.Equal("Receive All", m_dialog.recieveAllButtonLabel.text);
		Assert.Equal(1f, m_dialog.GetComponent<UIPanel>().alpha);

		LocalFormulaTable.Get(LocalFormulaDataTitle.UIControl_Mail_AuctionTab).Value = 1;
		// With the auction switch on, the next opening has five tabs, the fourth being Auction.
		Open();
		Assert.Equal("Auction", m_dialog.tabContainer.tabbuttons[3].m_titleLabel.text);
		Assert.Equal(5, m_dialog.tabContainer.tabbuttons.Count);
	}

	[Fact]
	public void TabListsItsMailByRemainingTimeOrTheEmptyLabelAndAuctionTabsHideReceiveAll()
	{
		Mail(1, MailBoxCategory.Presents, 5);
		Mail(2, MailBoxCategory.Presents, 2);
		Mail(3, MailBoxCategory.Presents, 7);
		Mail(4, MailBoxCategory.AuctionReceived, 4);
		Mail(5, MailBoxCategory.Auction, 6);
		Open();
		// The three Presents mails are listed by remaining time, 2, 5 and 7 days, not in the order
		// they were added.
		Assert.Equal(new[] { "Days left: 2", "Days left: 5", "Days left: 7" }, Rows());
		Assert.False(m_dialog.m_emptyLabel.gameObject.activeSelf);
		Assert.True(m_dialog.receiveAllButton.isEnabled);

		// Tab 2 holds none of these mails, so it shows the empty label and disables Receive All,
		// while the button stays visible.
		Click(m_dialog.tabContainer.tabbuttons[2]);
		Assert.Empty(Rows());
		Assert.Equal("Your mail box is empty.", m_dialog.m_emptyLabel.text);
		Assert.True(m_dialog.m_emptyLabel.gameObject.activeSelf);
		Assert.False(m_dialog.receiveAllButton.isEnabled);
		Assert.True(m_dialog.receiveAllButton.gameObject.activeSelf);

		// The fourth visible tab holds the 4-day auction mail, and on it Receive All is hidden
		// instead of disabled.
		Click(m_dialog.tabContainer.tabbuttons.Where(tab => tab.gameObject.activeSelf).ElementAt(3));
		Assert.Equal(new[] { "Days left: 4" }, Rows());
		Assert.False(m_dialog.receiveAllButton.gameObject.activeSelf);
	}

	[Fact]
	public void TabsShowTheirNewMailBadgeAndRefreshCoolsDownForTenSeconds()
	{
		Mail(1, MailBoxCategory.Tickets, 1);
		Open();
		// Only the tab holding the new Tickets mail shows the new-mail badge.
		Assert.Equal(new[] { false, true, false, false, false }, m_dialog.tabContainer.tabbuttons.Select(tab => tab.newIconVisible));

		// After refreshing, the button stays disabled and ignores clicks after 80 frames; 20 more
		// frames enable it again.
		Click(m_dialog.refreshButton);
		Assert.False(m_dialog.refreshButton.isEnabled);
		Frames(80);
		Assert.False(UICamera.Click(m_dialog.refreshButton.gameObject));
		Frames(20);
		Assert.True(m_dialog.refreshButton.isEnabled);
	}

	[Fact]
	public void RefreshShowsTheServersMail()
	{
		Open();
		Mail(1, MailBoxCategory.Presents, 4);
		// The mail was added after Open, so only the refresh shows it, with a badge on tab 0.
		Click(m_dialog.refreshButton);
		Assert.Equal(new[] { "Days left: 4" }, Rows());
		Assert.True(m_dialog.tabContainer.tabbuttons[0].newIconVisible);
	}

	[Fact]
	public void ClaimingAMailShowsItsRewardsOneByOneAndTakesTheServersTotals()
	{
		m_server.Wallet.Gold = m_engine.InventoryManager.CurrentGold = new Gold(1000);
		m_server.Inventory.StackItems.Add(new StackInventoryItem { StackItemTableID = new StackItemTableID(9), Count = 2 });
		m_engine.InventoryManager.RefreshStackItem(new StackItemTableID(9), 2, false);
		Mail(1, MailBoxCategory.Tickets, 1, new ServerMailContents { Gold = new Gold(500), Gem = new Gem(20), HonorPoint = 5, Akkad = 7, TicketCount = 3,
			Items = new[] { new InventoryItem { ItemTableID = new ItemTableID(1001) } }, StackItems = new[] { new StackInventoryItem { StackItemTableID = new StackItemTableID(9), Count = 4 } } });
		Mail(2, MailBoxCategory.Tickets, 2);
		Open();

		// Claims the 1-day mail, which is listed first. Its item and its 4 stacked items each get
		// a result dialog.
		Click(m_dialog.scrollViewWrap.GetComponentInChildren<MailBoxListRenderer>().m_receiveButton);
		Assert.Equal(new[] { "Item 1001", "Item 9 x4" }, m_engine.UIContainer.GetComponentsInChildren<ItemBuyResultDialog>().Select(d => d.m_itemLabel.text));
		Assert.Equal(new[] { "Days left: 2" }, Rows());
		// The totals follow the server: gold 1000+500=1500, and the stacked item 2+4=6.
		Assert.Equal(1500, m_engine.InventoryManager.CurrentGold.RawValue);
		Assert.Equal(20, m_engine.InventoryManager.CurrentGem.RawValue);
		Assert.Equal(new[] { 5, 7, 3 }, new[] { m_engine.InventoryManager.CurrentHonor, m_engine.InventoryManager.CurrentAkkad, m_engine.TicketManager.GetTicketCount(TicketType.PVE) });
		Assert.Equal(6, m_engine.InventoryManager.GetStackInventoryItem(new StackItemTableID(9)).Count);
		Assert.Equal(1, m_engine.InventoryManager.ItemCountInBag);
		// The notices come in this fixed order, with Akkad before Honor, whatever order the
		// contents were given in.
		Assert.Equal(new[] { "Gold x500", "Gem x20", "Akkad x7", "Honor x5", "Tickets x3" }, NoticesOneAfterAnother());
		Assert.False(m_engine.UIContainer.GetDimmer.activeSelf);
	}

	[Fact]
	public void SpecialMailOpensItsChoiceDialogAndRemovesItsRowWhenDone()
	{
		Mail(2, MailBoxCategory.Presents, 2, type: MailType.JewerlySelection, mailID: 1);
		Mail(3, MailBoxCategory.Presents, 3, type: MailType.JewerlySelection, mailID: 2);
		Mail(4, MailBoxCategory.Presents, 4, type: MailType.SelectedItem, mailID: 2);
		Open();
		MailBoxListRenderer[] rows = m_dialog.scrollViewWrap.GetComponentsInChildren<MailBoxListRenderer>();

		// Mail 2 (selection set 1) offers four accessory types. Picking the second one and
		// confirming claims it as item 3201 and removes the row.
		Click(rows[0].m_receiveButton);
		Assert.Equal(4, Shown<JewarlySelectDialog>().m_accessoryButtons.Count(button => button.gameObject.activeSelf));
		Click(Shown<JewarlySelectDialog>().m_accessoryButtons[1]);
		Assert.Equal("Necklace (grade A)", Shown<ItemSelectDialog>().m_itemLabel.text);
		Click(Shown<ItemSelectDialog>().GetComponentInChildren<UIButton>());
		Assert.Equal(new[] { "Days left: 3", "Days left: 4" }, Rows());
		Assert.Equal(new ItemTableID(3201), m_server.Inventory.Items[0].ItemTableID);

		// The scroll view reuses its row objects, so rows[0] now shows mail 3. Destroying its
		// dialog without confirming leaves that mail unclaimed.
		Click(rows[0].m_receiveButton);
		Assert.Equal("Necklace (grade S)", Shown<ItemSelectDialog>().m_itemLabel.text);
		Object.Destroy(Shown<ItemSelectDialog>().gameObject);

		// rows[1] now shows mail 4. Choosing type button 5 yields item 602, leaving only mail 3 in
		// the list and on the server.
		Click(rows[1].m_receiveButton);
		Click(Shown<EquipItemTypeSelectDialog>().m_typeButtons[5]);
		Assert.Equal("Item 602", Shown<ItemBuyResultDialog>().m_itemLabel.text);
		Assert.Equal(new[] { "Days left: 3" }, Rows());
		Assert.Equal(2, m_engine.InventoryManager.ItemCountInBag);
		Assert.Equal(3, m_server.Mail.Mails.Single().MailNO);
	}

	[Fact]
	public void NameChangeMailRenamesTheCharacterOnTheServerOrShowsTheRefusal()
	{
		m_server.CreatureName = m_engine.PlayerInfo.CreatureName = "Aria";
		Mail(1, MailBoxCategory.Presents, 1, type: MailType.NickNameChange);
		Mail(2, MailBoxCategory.Presents, 2, type: MailType.NickNameChange);
		Open();
		MailBoxListRenderer row = m_dialog.scrollViewWrap.GetComponentInChildren<MailBoxListRenderer>();
		Assert.Equal("Nickname change", row.m_titleLabel.text);

		Click(row.m_receiveButton);
		Shown<NameChangeDialog>().m_nameInput.value = "Hero";
		Click(Shown<NameChangeDialog>().GetComponentInChildren<UIButton>());
		Assert.Equal(new[] { "Days left: 2" }, Rows());
		Assert.Equal(new[] { "Hero", "Hero" }, new[] { m_engine.PlayerInfo.CreatureName, m_server.CreatureName });
		Assert.Equal(2, m_server.Mail.Mails.Single().MailNO);

		// With the server's list emptied, the second rename is refused. The row stays, and the
		// name stays "Hero".
		m_server.Mail.Mails.Clear();
		Click(row.m_receiveButton);
		Shown<NameChangeDialog>().m_nameInput.value = "Bo";
		Click(Shown<NameChangeDialog>().GetComponentInChildren<UIButton>());
		Assert.Equal("This mail is no longer in your mail box.", Shown<NormalDialog>().m_infoLabel.text);
		Assert.Equal(new[] { "Days left: 2" }, Rows());
		Assert.Equal("Hero", m_engine.PlayerInfo.CreatureName);
	}

	[Fact]
	public void ReceiveAllClaimsTheTabShowsTheRewardsAndTakesTheTotals()
	{
		Mail(1, MailBoxCategory.Presents, 1, new ServerMailContents { Gold = new Gold(100), Gem = new Gem(5) });
		Mail(2, MailBoxCategory.Presents, 2, new ServerMailContents { HonorPoint = 3 });
		Mail(3, MailBoxCategory.Tickets, 3);
		Open();
		// New mail comes while the box is open (as the shop's mileage reward refreshes it).
		Mail(4, MailBoxCategory.Presents, 4);
		m_engine.MailBoxManager.Refresh(m_server.Mail.Mails.ToArray());

		// Receive All claims every mail of the current Presents tab (1, 2 and 4), giving gold 100,
		// gem 5 and honor 3. The Tickets mail 3 stays on the server.
		Click(m_dialog.receiveAllButton);
		Assert.Empty(Rows());
		Assert.True(m_dialog.m_emptyLabel.gameObject.activeSelf);
		Assert.Equal(new long[] { 100, 5, 3 }, new[] { m_engine.InventoryManager.CurrentGold.RawValue, m_engine.InventoryManager.CurrentGem.RawValue, m_engine.InventoryManager.CurrentHonor });
		Assert.Equal(new[] { "Gold x100", "Gem x5", "Honor x3" }, NoticesOneAfterAnother());
		Assert.Equal(3, m_server.Mail.Mails.Single().MailNO);
	}

	[Fact]
	public void ReceiveAllOnTheItemsTabClaimsTheItemsMail()
	{
		Mail(1, MailBoxCategory.Tickets, 1);
		Mail(2, MailBoxCategory.Gachas, 2);
		Open();
		Click(m_dialog.tabContainer.tabbuttons[2]);
		// Tab 2 holds the Gachas mail, so Receive All claims only mail 2. Mail 1 stays on both the
		// server and the client's Tickets list.
		Click(m_dialog.receiveAllButton);
		Assert.Empty(Rows());
		Assert.Equal(1, m_server.Mail.Mails.Single().MailNO);
		Assert.Single(m_engine.MailBoxManager.Get(MailBoxCategory.Tickets));
	}

	[Fact]
	public void ClaimsOfMailNoLongerOnTheServerShowTheirFailure()
	{
		Mail(1, MailBoxCategory.Presents, 1);
		Open();
		// The client still lists mail 1, but the server no longer has it, so each kind of claim
		// fails with its own message.
		m_server.Mail.Mails.Clear();

		Click(m_dialog.scrollViewWrap.GetComponentInChildren<MailBoxListRenderer>().m_receiveButton);
		Assert.Equal("This mail is no longer in your mail box.", Shown<NormalDialog>().m_infoLabel.text);
		Assert.Equal(new[] { "Days left: 1" }, Rows());
		Object.Destroy(Shown<NormalDialog>().gameObject);

		Click(m_dialog.receiveAllButton);
		Assert.Equal("Could not receive the mail.", Shown<NormalDialog>().m_infoLabel.text);
	}

	[Fact]
	public void TopBarCloseFadesOutAndDestroysTheBoxAndItsShopLinkOpensTheShop()
	{
		m_engine.UIContainer.CreateShopDialog(0);
		UIPanel shopPanel = Shown<ShopDialog>().GetComponent<UIPanel>();
		// The shop's panel depth is raised to 5 before the mail box opens, so the handover of that
		// depth can be checked.
		shopPanel.depth = 5;
		Frames(1);
		bool closed = false;
		m_engine.UIContainer.CreateMailBoxDialog(() => closed = true);
		Frames(2);
		// The mail box takes the shop's depth of 5 and the shop drops to 0 while the mail box is
		// open.
		Assert.Equal(5, Shown<MailBoxDialog>().GetComponent<UIPanel>().depth);
		Assert.Equal(0, shopPanel.depth);
		TopGoodsBar bar = Shown<MailBoxDialog>().GetComponentInChildren<TopGoodsBar>();
		Assert.Equal("Mail Box", bar.m_titleLabel.text);
		bar.OnClickShop();
		Frames(2);
		Assert.Equal(2, Object.FindObjectsOfType<ShopDialog>().Length);

		// Closing runs the callback at once, gives the shop back its depth of 5 and restores the
		// culling mask to all layers. The dialog itself is destroyed a few frames later.
		bar.OnClickClose();
		Assert.True(closed);
		Assert.Equal(5, shopPanel.depth);
		Assert.Equal(~0, Engine.WorldCullingMask);
		Frames(3);
		Assert.Null(Object.FindObjectOfType<MailBoxDialog>());
	}
}
