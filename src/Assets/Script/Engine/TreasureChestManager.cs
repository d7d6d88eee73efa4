using System;

namespace Assets.Script.Engine
{
	/// <summary>
	/// The treasure boxes the player earns.
	/// </summary>
	public class TreasureChestManager
	{
		public void ShowNewBox()
		{
			throw new NotImplementedException();
		}
	}
}
