using System.Threading;

/// <summary>
/// How many downloaded bundles the extract threads have put in place; shared by the downloaders of
/// one batch, counted from their threads.
/// </summary>
public class CompleteExtractCounter
{
	private int m_count;

	public int Count { get { return Volatile.Read(ref m_count); } }

	public void Increment()
	{
		Interlocked.Increment(ref m_count);
	}
}
