/// <summary>
/// Where to spawn: the original spot, near the player, or near the target.
/// </summary>
public enum SpawnPositionOption
{
	Original,
	NearByPlayer,
	NearByTarget
}
