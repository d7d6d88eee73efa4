using System;

namespace Assets.Script.AccountBonus
{
	/// <summary>
	/// The store purchase in progress.
	/// </summary>
	public class Purchaser
	{
		public static Purchaser Instance { get { throw new NotImplementedException(); } }

		public Action<bool> PurchaseCallback;
	}
}
