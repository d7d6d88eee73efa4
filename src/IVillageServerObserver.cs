/*
 * Callback for a village entry confirmation, carrying the packet, the village ID and a notice
 * flag.
 */
using ServerLibrary.Packets;

public interface IVillageServerObserver
{
	void OnEnterVillageConfirm(AuthorizeVillageConfirmPacket confirm, int villageId, bool showNotice);
}
