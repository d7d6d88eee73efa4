/*
 * Sends a TradeRequestPacket through PacketBoomerangForGameServer to a GameServer subclass that
 * charges a price against 100 gold. The tests check each result the boomerang can give: success, a
 * reply carrying an error, no reply, and a lost connection. Each is seen through Result, the
 * success and failure callbacks, and any NormalDialog it shows. The last test reads a packet the
 * server pushes without any request.
 */
using Assets.Script.Engine;
using ServerLibrary.Packets;
using Xunit;

/// <summary>
/// Requests sent with PacketBoomerangForGameServer through the Engine's network, the game server
/// stand-in, and a zone clear that the server pushes.
/// </summary>
public class NetworkTests : GameTest
{
	private class TradeRequestPacket : Packet
	{
		public int Price;
	}

	private class TradeConfirmPacket : Packet
	{
		public long Gold;
	}

	/// <summary>
	/// Takes the price from the wallet's gold; a price above it gets a reply reporting error 12141.
	/// </summary>
	private class TradeServer : GameServer
	{
		/// <summary>
		/// With 100 gold, a price of 30 leaves 70. A price of 300 gets error 12141 and leaves the
		/// gold untouched; in both cases the reply reports the current gold.
		/// </summary>
		private TradeConfirmPacket Handle(TradeRequestPacket request)
		{
			TradeConfirmPacket reply = new TradeConfirmPacket();
			if (Wallet.Gold.RawValue < request.Price)
				reply.MessageIndex = 12141;
			else
				Wallet.Gold = new Gold(Wallet.Gold.RawValue - request.Price);
			reply.Gold = Wallet.Gold.RawValue;
			return reply;
		}
	}

	private readonly TradeServer m_server = new TradeServer();
	private readonly Engine m_engine;
	private TradeConfirmPacket m_received;
	private PacketBoomerangResult m_failed;

	public NetworkTests()
	{
		m_engine = World.Create();
		m_server.Wallet.Gold = new Gold(100);
		m_engine.Network = m_server;
	}

	private PacketBoomerangForGameServer<TradeRequestPacket, TradeConfirmPacket> Trade(int price, bool showRetryUI)
	{
		// The last argument is the text shown when the reply carries an error, as the failure test
		// checks.
		var boomerang = new PacketBoomerangForGameServer<TradeRequestPacket, TradeConfirmPacket>(new TradeRequestPacket { Price = price }, null, null, "Not enough gold");
		// The coroutine stores a reply in m_received and a failure in m_failed, so the tests can
		// see which path was taken.
		m_engine.StartCoroutine(boomerang.Go(m_engine, p => m_received = p, showRetryUI, r => m_failed = r));
		return boomerang;
	}

	[Fact]
	public void ReplyComesAFrameLaterAsSuccess()
	{
		var boomerang = Trade(30, true);
		Assert.Equal(PacketBoomerangResult.NotEnd, boomerang.Result);

		Frames(1);
		Assert.Equal(PacketBoomerangResult.Success, boomerang.Result);
		Assert.Same(boomerang.receivedPacket, m_received);
		Assert.Equal(70, m_received.Gold);
		Assert.Null(Shown<NormalDialog>());
	}

	[Fact]
	public void ReplyReportingFailureGivesFailWithItsMessage()
	{
		var boomerang = Trade(300, true);
		Frames(1);

		Assert.Equal(PacketBoomerangResult.Fail, m_failed);
		Assert.Null(m_received);
		Assert.Equal(12141, boomerang.receivedPacket.MessageIndex);
		Assert.Equal("Not enough gold", Shown<NormalDialog>().m_infoLabel.text);
		Assert.False(Shown<NormalDialog>().m_cancelButton.gameObject.activeSelf);
	}

	[Fact]
	public void NoReplyInTimeGivesNoResponseAndCancelEndsIt()
	{
		m_server.Responding = false;
		var boomerang = Trade(30, true);
		// Nine one-second frames are not yet enough for NoResponse; two more are.
		Frames(9, 1f);
		Assert.Equal(PacketBoomerangResult.NotEnd, boomerang.Result);

		Frames(2, 1f);
		Assert.Equal(PacketBoomerangResult.NoResponse, boomerang.Result);
		Assert.Equal(UIStringDatas.GetStringData(UIStringDatas.StringData.ServerNotResponse), Shown<NormalDialog>().m_infoLabel.text);

		// Cancelling the no-response dialog ends the send and passes NoResponse to the failure
		// callback.
		UICamera.Click(Shown<NormalDialog>().m_cancelButton.gameObject);
		Frames(1);
		Assert.Equal(PacketBoomerangResult.NoResponse, m_failed);
		Assert.Null(m_received);
	}

	[Fact]
	public void ClosedConnectionGivesConnectionFailAndRetrySendsAgain()
	{
		m_server.Close();
		var boomerang = Trade(30, true);
		// With the connection closed, the failure shows at once, without waiting a frame.
		Assert.Equal(PacketBoomerangResult.ConnectionFail, boomerang.Result);
		Assert.Equal(UIStringDatas.GetStringData(UIStringDatas.StringData.ServerConnectingFailed), Shown<NormalDialog>().m_infoLabel.text);

		// The network is assigned again before confirming, so the retry goes through and charges
		// 30, leaving 70.
		m_engine.Network = m_server;
		UICamera.Click(Shown<NormalDialog>().m_confirmButton.gameObject);
		Frames(2);
		Assert.Equal(PacketBoomerangResult.Success, boomerang.Result);
		Assert.Equal(70, m_received.Gold);

		// A connection lost while the reply is awaited fails the same way.
		boomerang = Trade(30, false);
		m_server.Close();
		Frames(1);
		Assert.Equal(PacketBoomerangResult.ConnectionFail, m_failed);
	}

	[Fact]
	public void ZoneClearPushedByTheServerComesOutOfPopSinglePacket()
	{
		m_server.ClearZone();
		// The pushed packet is not available in the same frame; it comes out exactly once after
		// one frame.
		Assert.Null(m_engine.Network.PopSinglePacket());

		Frames(1);
		Assert.IsType<ZoneClearPacket>(m_engine.Network.PopSinglePacket());
		Assert.Null(m_engine.Network.PopSinglePacket());
	}
}
