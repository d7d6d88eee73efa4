using System;

namespace Assets.Script.AccountBonus
{
	/// <summary>
	/// The store purchase in progress: who hears its result.
	/// </summary>
	public class Purchaser
	{
		public static readonly Purchaser Instance = new Purchaser();

		public Action<bool> PurchaseCallback;
	}
}
