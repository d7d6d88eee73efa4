using System.Runtime.CompilerServices;
using ServerLibrary;
using ServerLibrary.Packets;

// The connection to the game server (stubs/GameServer stands in for it) reads pushed messages here.
[assembly: InternalsVisibleTo("GameServer")]

/// <summary>
/// Reads a message that the game server pushed: two bytes naming its kind, then its payload.
/// </summary>
internal static partial class PacketReader
{
	public enum MessageID : ushort
	{
		ZoneClear = 1
	}

	/// <summary>
	/// A message of a kind the client does not know gives null.
	/// </summary>
	public static IPacket Read(byte[] message)
	{
		Reader reader = new Reader(message);
		switch ((MessageID)reader.Stream.ReadUInt16())
		{
			case MessageID.ZoneClear:
				ZoneClearPacket zoneClear;
				ReadStream(reader, out zoneClear);
				return zoneClear;
		}
		return null;
	}
}
