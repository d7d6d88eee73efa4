using System;

/// <summary>
/// A CRC32 that adds up over successive ComputeHash calls, so a file can be checked chunk by chunk.
/// </summary>
public class ReuseCrc32
{
	private static readonly uint[] m_table = MakeTable();

	private uint m_crc = 0xFFFFFFFF;

	/// <summary>
	/// The CRC of every byte so far, in machine byte order (BitConverter.ToUInt32 reads it back).
	/// </summary>
	public byte[] Hash { get { return BitConverter.GetBytes(~m_crc); } }

	public byte[] ComputeHash(byte[] buffer, int offset, int count)
	{
		for (int i = offset; i < offset + count; i++)
		{
			m_crc = m_table[(m_crc ^ buffer[i]) & 0xFF] ^ (m_crc >> 8);
		}

		return Hash;
	}

	private static uint[] MakeTable()
	{
		uint[] table = new uint[256];
		for (uint n = 0; n < 256; n++)
		{
			uint c = n;
			for (int k = 0; k < 8; k++)
			{
				c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}

			table[n] = c;
		}

		return table;
	}
}
