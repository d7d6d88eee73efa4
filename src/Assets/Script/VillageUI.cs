using Assets.Script.Engine;

namespace Assets.Script
{
	/// <summary>
	/// The town's screen logic.
	/// </summary>
	public class VillageUI
	{
		public class TimeOptionManager
		{
			/// <summary>
			/// The fragment holds no time-limited option (no table, no packet brings one), so there
			/// is nothing to apply to the player.
			/// </summary>
			public void ApplyAll(Player player)
			{
			}
		}

		public class VillageLogic
		{
			public readonly TimeOptionManager TimeOptionManagerWrap = new TimeOptionManager();
		}

		public readonly VillageLogic logicScript = new VillageLogic();

		/// <summary>
		/// A buff is used from the bag: the menu's buff button opens it.
		/// </summary>
		public void OnClickUseBuffEvent()
		{
			Engine.Engine.Instance.UIContainer.CreateInventoryDialog(null);
		}
	}
}
