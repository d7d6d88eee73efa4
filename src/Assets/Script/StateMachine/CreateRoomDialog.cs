using System;
using Assets.Script.Scene;
using ServerLibrary.Packets;

namespace Assets.Script.StateMachine
{
	/// <summary>
	/// Creates a party room for a map.
	/// </summary>
	public class CreateRoomDialog : DialogComponent
	{
		public void setData(bool onVillage, MapID mapID, Action endAction, Action<int> showShop, Action<Action> onInventory, WorldMapDialog worldMapDialog, int remainExtinctTicket, int maxExtinctTicket, int accumulatedExtinctGemIndex)
		{
			throw new NotImplementedException();
		}
	}
}
