using System;
using System.Collections;
using ServerLibrary;
using UnityEngine;

/// <summary>
/// Sends one request to the game server and waits for its reply as a coroutine, then reports the
/// result to the success or failure callback.
/// </summary>
public class PacketBoomerangForGameServer<TRequest, TConfirm> where TRequest : IPacket where TConfirm : class, IPacket
{
	private readonly TRequest m_request;
	private readonly string m_connectFailMessage;
	private readonly string m_noResponseMessage;
	private readonly string m_failMessage;

	public PacketBoomerangResult Result { get; private set; }

	public TConfirm receivedPacket { get; private set; }

	public PacketBoomerangForGameServer(TRequest request, string connectFailMessage = null, string noResponseMessage = null, string failMessage = null)
	{
		m_request = request;
		m_connectFailMessage = connectFailMessage;
		m_noResponseMessage = noResponseMessage;
		m_failMessage = failMessage;
	}

	public IEnumerator Go(MonoBehaviour owner, Action<TConfirm> onSuccess, bool showRetryUI, Action<PacketBoomerangResult> onFail, bool showFailNotice = false)
	{
		throw new NotImplementedException();
	}

	public string GetMessage()
	{
		throw new NotImplementedException();
	}
}
