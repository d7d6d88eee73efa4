using System.Collections.Generic;
using ServerLibrary.Packets;

namespace Assets.Script.Common
{
	/// <summary>
	/// A jewellery mail's offer: the grade of its jewel and, for each of AccessoriesSelectTable's
	/// accessory types in order, 1 when the player may choose it.
	/// </summary>
	public class AccessoriesSelectInfo
	{
		public GradeType Grade;
		public List<int> Accessories;
	}
}
