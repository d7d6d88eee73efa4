using Assets.Script.Engine;
using ServerLibrary.Packets;

/// <summary>
/// The town's heads-up screen.
/// </summary>
public class VillageHUDScene : HUDScene
{
	public UIButton m_purchaseAttendButton;

	/// <summary>
	/// The purchase-attendance button shows while the engine holds purchase attend infos.
	/// </summary>
	public void ShowPurchaseAttenButton()
	{
		AuthorizeConfirmPacket.AttendInfo[] infos = Engine.Instance.PurchaseAttendInfos;
		m_purchaseAttendButton.gameObject.SetActive(infos != null && infos.Length > 0);
	}
}
