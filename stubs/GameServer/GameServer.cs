// Stand-in for the game server and the connection to it: it implements the client's INetwork
// in-process. A message takes a frame on its way, as over a real connection: a request sent in
// one frame is answered in the next. Each request is answered by a method
// `Handle(XxxRequestPacket request)` of GameServer, written in a file of its own per area (such as
// MailHandlers.cs), which computes the reply from the server's state (ServerState.cs) that a test
// or the example seeds. A request without a handler, or sent while Responding is off, gets no reply.
using System;
using System.Collections.Generic;
using System.Reflection;
using ServerLibrary;
using UnityEngine;

public partial class GameServer : INetwork
{
	/// <summary>
	/// Off: the server takes requests and never answers them, as a server that hangs.
	/// </summary>
	public bool Responding = true;

	private bool m_alive;
	private readonly List<Reserve> m_sent = new List<Reserve>();
	private readonly Queue<KeyValuePair<int, byte[]>> m_pushes = new Queue<KeyValuePair<int, byte[]>>();
	private readonly Queue<IPacket> m_received = new Queue<IPacket>();

	/// <summary>
	/// The server runs on this machine: an address elsewhere reaches no server.
	/// </summary>
	public void Connect(string ip, ushort port)
	{
		m_alive = ip == "127.0.0.1";
	}

	public void Close()
	{
		m_alive = false;
		m_sent.Clear();
		m_pushes.Clear();
		m_received.Clear();
	}

	public void Send(IPacket packet, bool showLog = true)
	{
		if (showLog)
			Debug.Log("Send " + packet.GetType().Name);
		if (m_alive)
			m_sent.Add(new Reserve(this, packet, null));
	}

	/// <summary>
	/// A reply of type TReceive goes to the handle; any other reply to PopSinglePacket.
	/// </summary>
	public IReserveHandle SendAndReserveReceive<TReceive>(IPacket packet)
	{
		Reserve reserve = new Reserve(this, packet, typeof(TReceive));
		if (m_alive)
			m_sent.Add(reserve);
		return reserve;
	}

	public IPacket PopSinglePacket()
	{
		Run();
		return m_received.Count > 0 ? m_received.Dequeue() : null;
	}

	/// <summary>
	/// The stand-in sends no system messages.
	/// </summary>
	public IPacket PopSystemPacket()
	{
		return null;
	}

	public bool Alive { get { return m_alive; } }

	/// <summary>
	/// Sends leave at once; nothing waits in a buffer.
	/// </summary>
	public void FlushSend()
	{
	}

	public bool IsGenuine { get { return true; } }

	/// <summary>
	/// The player's zone is cleared: the server tells the client.
	/// </summary>
	public void ClearZone()
	{
		// A pushed message is its kind's two bytes (low byte first), then its payload (none here).
		ushort id = (ushort)PacketReader.MessageID.ZoneClear;
		if (m_alive)
			m_pushes.Enqueue(new KeyValuePair<int, byte[]>(Time.frameCount, new[] { (byte)id, (byte)(id >> 8) }));
	}

	/// <summary>
	/// Handles the requests and delivers the pushes whose time has come, in the order sent.
	/// </summary>
	private void Run()
	{
		while (m_sent.Count > 0 && m_sent[0].Frame < Time.frameCount)
		{
			Reserve sent = m_sent[0];
			m_sent.RemoveAt(0);
			IPacket reply = Responding ? Answer(sent.Request) : null;
			if (reply == null)
				continue;
			if (sent.ReplyType == null || !sent.ReplyType.IsInstanceOfType(reply))
				m_received.Enqueue(reply);
			else
				sent.Reply = reply;
		}

		while (m_pushes.Count > 0 && m_pushes.Peek().Key < Time.frameCount)
			m_received.Enqueue(PacketReader.Read(m_pushes.Dequeue().Value));
	}

	private IPacket Answer(IPacket request)
	{
		for (Type type = GetType(); type != typeof(object); type = type.BaseType)
		{
			MethodInfo handler = type.GetMethod("Handle", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, new[] { request.GetType() }, null);
			if (handler != null)
				return (IPacket)handler.Invoke(this, new object[] { request });
		}
		return null;
	}

	private class Reserve : IReserveHandle
	{
		public readonly IPacket Request;
		public readonly Type ReplyType;
		public readonly int Frame = Time.frameCount;
		public IPacket Reply;
		private readonly GameServer m_server;

		public Reserve(GameServer server, IPacket request, Type replyType)
		{
			m_server = server;
			Request = request;
			ReplyType = replyType;
		}

		public IPacket Packet
		{
			get
			{
				m_server.Run();
				return Reply;
			}
		}

		/// <summary>
		/// The request has left: the server still handles it, and its reply waits here unread.
		/// </summary>
		public void Abort()
		{
		}
	}
}
