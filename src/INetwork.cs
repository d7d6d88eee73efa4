/*
 * Contract for a packet connection: connect, send, send with a reserved reply handle, pop received
 * packets and close.
 */
using ServerLibrary;

public interface INetwork
{
	void Connect(string ip, ushort port);

	void Close();

	void Send(IPacket packet, bool showLog = true);

	IReserveHandle SendAndReserveReceive<TReceive>(IPacket packet);

	IPacket PopSinglePacket();

	IPacket PopSystemPacket();

	bool Alive { get; }

	void FlushSend();

	bool IsGenuine { get; }
}
