using System;
using Assets.Script.Scene;
using ServerLibrary.Packets;

namespace Assets.Script.StateMachine
{
	/// <summary>
	/// Creates a party room for a map: it keeps the map and the shop link its opener hands it and
	/// shows the extinct tickets left (when the map counts them).
	/// </summary>
	public class CreateRoomDialog : DialogComponent
	{
		public UILabel m_ticketLabel;

		public MapID MapID { get; private set; }
		public Action<int> ShowShop { get; private set; }

		public void setData(bool onVillage, MapID mapID, Action endAction, Action<int> showShop, Action<Action> onInventory, WorldMapDialog worldMapDialog, int remainExtinctTicket, int maxExtinctTicket, int accumulatedExtinctGemIndex)
		{
			MapID = mapID;
			ShowShop = showShop;
			m_ticketLabel.gameObject.SetActive(remainExtinctTicket >= 0);
			m_ticketLabel.text = remainExtinctTicket + "/" + maxExtinctTicket;
		}
	}
}
