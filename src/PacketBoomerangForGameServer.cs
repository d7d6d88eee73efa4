using System;
using System.Collections;
using Assets.Script.Engine;
using ServerLibrary;
using UnityEngine;

/// <summary>
/// Sends one request to the game server and waits for its reply as a coroutine, then reports the
/// result to the success or failure callback. A reply whose MessageIndex is not 0 is a Fail; what
/// a successful reply says (IsSuccess, Result) is the success callback's to read.
/// </summary>
public class PacketBoomerangForGameServer<TRequest, TConfirm> where TRequest : IPacket where TConfirm : class, IPacket
{
	/// <summary>
	/// Seconds of unscaled time a reply may take before the request counts as unanswered.
	/// </summary>
	private const float TimeOut = 10f;

	private readonly TRequest m_request;
	private readonly string m_connectFailMessage;
	private readonly string m_noResponseMessage;
	private readonly string m_failMessage;

	public PacketBoomerangResult Result { get; private set; }

	/// <summary>
	/// The reply, also when it reports a failure; null when none came.
	/// </summary>
	public TConfirm receivedPacket { get; private set; }

	public PacketBoomerangForGameServer(TRequest request, string connectFailMessage = null, string noResponseMessage = null, string failMessage = null)
	{
		m_request = request;
		m_connectFailMessage = connectFailMessage;
		m_noResponseMessage = noResponseMessage;
		m_failMessage = failMessage;
	}

	/// <summary>
	/// With showRetryUI, a lost connection or a missing reply asks whether to send again, and a
	/// failed reply shows its message; showFailNotice shows the message of any failure.
	/// </summary>
	public IEnumerator Go(MonoBehaviour owner, Action<TConfirm> onSuccess, bool showRetryUI, Action<PacketBoomerangResult> onFail, bool showFailNotice = false)
	{
		while (true)
		{
			Result = PacketBoomerangResult.NotEnd;
			receivedPacket = null;

			INetwork network = Engine.Instance.Network;
			if (network != null && network.Alive)
			{
				IReserveHandle handle = network.SendAndReserveReceive<TConfirm>(m_request);
				float waited = 0f;
				while (handle.Packet == null && network.Alive && waited < TimeOut)
				{
					yield return null;
					waited += Time.unscaledDeltaTime;
				}

				receivedPacket = handle.Packet as TConfirm;
				if (receivedPacket == null)
					handle.Abort();
			}

			if (receivedPacket != null)
				Result = receivedPacket.MessageIndex == 0 ? PacketBoomerangResult.Success : PacketBoomerangResult.Fail;
			else
				Result = network != null && network.Alive ? PacketBoomerangResult.NoResponse : PacketBoomerangResult.ConnectionFail;

			if (Result == PacketBoomerangResult.Success)
			{
				if (onSuccess != null)
					onSuccess(receivedPacket);
				yield break;
			}

			UIContainer uiContainer = Engine.Instance.UIContainer;
			if (showRetryUI && Result != PacketBoomerangResult.Fail)
			{
				int answer = 0;
				uiContainer.CreateConfirmCancelNoticeDialog(0,
					UIStringDatas.GetStringData(UIStringDatas.StringData.Notice),
					UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm),
					GetMessage(), () => answer = 1, () => answer = -1);
				while (answer == 0)
					yield return null;
				if (answer > 0)
					continue;
			}
			else if (showRetryUI || showFailNotice)
			{
				uiContainer.CreateNoticeDialog(NoticeType.OK,
					UIStringDatas.GetStringData(UIStringDatas.StringData.Notice),
					UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm),
					GetMessage());
			}

			if (onFail != null)
				onFail(Result);
			yield break;
		}
	}

	/// <summary>
	/// The text of the last failure: the constructor's text for it when one was given, otherwise
	/// the standard one (for a failed reply, the error text of its MessageIndex).
	/// </summary>
	public string GetMessage()
	{
		switch (Result)
		{
			case PacketBoomerangResult.ConnectionFail:
				return m_connectFailMessage ?? UIStringDatas.GetStringData(UIStringDatas.StringData.ServerConnectingFailed);
			case PacketBoomerangResult.NoResponse:
				return m_noResponseMessage ?? UIStringDatas.GetStringData(UIStringDatas.StringData.ServerNotResponse);
			case PacketBoomerangResult.Fail:
				return m_failMessage ?? ErrorTable.Get(receivedPacket.MessageIndex);
		}
		return string.Empty;
	}
}
