/// <summary>
/// State of a packet round trip: NotEnd before it completes, then success or one of three failure
/// kinds.
/// </summary>
public enum PacketBoomerangResult
{
	NotEnd,
	Success,
	ConnectionFail,
	NoResponse,
	Fail
}
