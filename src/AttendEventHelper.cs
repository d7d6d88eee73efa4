/*
 * Stores the purchase attendance info on the engine and, only when the current HUD is the village
 * HUD, tells that HUD to show the purchase attendance button.
 */
using Assets.Script.Engine;
using ServerLibrary.Packets;

public static class AttendEventHelper
{
    public static void UpdatePurchaseInfo(AuthorizeConfirmPacket.AttendInfo[] attendInfos)
    {
        Engine.Instance.PurchaseAttendInfos = attendInfos;
        if (Engine.Instance.UIContainer.HudScene is VillageHUDScene)
        {
            var villageHudScene = Engine.Instance.UIContainer.HudScene as VillageHUDScene;
            villageHudScene.ShowPurchaseAttenButton();
        }
    }
}
