using System;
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
			public void ApplyAll(Player player)
			{
				throw new NotImplementedException();
			}
		}

		public class VillageLogic
		{
			public readonly TimeOptionManager TimeOptionManagerWrap = new TimeOptionManager();
		}

		public readonly VillageLogic logicScript = new VillageLogic();

		public void OnClickUseBuffEvent()
		{
			throw new NotImplementedException();
		}
	}
}
