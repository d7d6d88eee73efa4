/// <summary>
/// Which server a change is synced to, or None.
/// </summary>
public enum SyncTo
{
	None,
	GameServer,
	VillageServer,
	GameServerSendSomePackets
}
