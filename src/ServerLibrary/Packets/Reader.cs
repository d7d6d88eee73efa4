using System.IO;

namespace ServerLibrary.Packets
{
	/// <summary>
	/// Reads the payload of a message pushed by the game server.
	/// </summary>
	public class Reader
	{
		public readonly BinaryReader Stream;

		public Reader(byte[] payload)
		{
			Stream = new BinaryReader(new MemoryStream(payload));
		}
	}
}
