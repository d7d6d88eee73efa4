using System;

/// <summary>
/// A CRC32 that adds up over successive ComputeHash calls, so a file can be checked chunk by chunk.
/// </summary>
public class ReuseCrc32
{
	public byte[] Hash { get { throw new NotImplementedException(); } }

	public byte[] ComputeHash(byte[] buffer, int offset, int count)
	{
		throw new NotImplementedException();
	}
}
