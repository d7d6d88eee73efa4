using System;
using System.Collections.Generic;

namespace Assets.Script.Common
{
	/// <summary>
	/// The jewellery a jewellery mail lets the player choose from.
	/// </summary>
	public static class AccessoriesSelectTable
	{
		public static List<int> GetAccessoriesItemList(int mailID)
		{
			throw new NotImplementedException();
		}

		public static List<int> GetCheckAccessoriesList()
		{
			throw new NotImplementedException();
		}

		public static AccessoriesSelectInfo Get(int index)
		{
			throw new NotImplementedException();
		}
	}
}
