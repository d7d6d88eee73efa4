/// <summary>
/// Step outcome that reconnect states report: keep going or abort.
/// </summary>
public enum ProgressResult
{
	KeepGoing,
	Abort
}
