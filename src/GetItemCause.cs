/// <summary>
/// How the player came by a reward.
/// </summary>
public enum GetItemCause
{
	Buy
}
