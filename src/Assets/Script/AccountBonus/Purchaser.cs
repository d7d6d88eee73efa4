using System;

namespace Assets.Script.AccountBonus
{
	/// <summary>
	/// The store purchase in progress: who hears its result.
	/// </summary>
	public class Purchaser
	{
		private static Purchaser m_instance;

		public static Purchaser Instance
		{
			get
			{
				if (m_instance == null)
					m_instance = new Purchaser();
				return m_instance;
			}
		}

		public Action<bool> PurchaseCallback;
	}
}
