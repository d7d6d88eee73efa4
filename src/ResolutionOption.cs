/// <summary>
/// Resolution quality setting, from High at zero down to Low at two.
/// </summary>
public enum ResolutionOption
{
	High,
	Middle,
	Low
}
