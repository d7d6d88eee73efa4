/*
 * Handle returned by SendAndReserveReceive, exposing a Packet and an Abort call.
 */
using ServerLibrary;

public interface IReserveHandle
{
	IPacket Packet { get; }

	void Abort();
}
