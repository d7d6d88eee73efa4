using System;

/// <summary>
/// A background thread that moves each downloaded asset bundle to its place.
/// </summary>
public class AssetBundleExtractThread
{
	public AssetBundleExtractThread(CompleteExtractCounter counter)
	{
		throw new NotImplementedException();
	}

	public bool IsAlive { get { throw new NotImplementedException(); } }

	public void Request(string tempFilePath, string destFullPath, string hashCodeString)
	{
		throw new NotImplementedException();
	}

	public void RequestEnd()
	{
		throw new NotImplementedException();
	}

	public void RequestAbort()
	{
		throw new NotImplementedException();
	}
}
