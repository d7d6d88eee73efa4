using System.Collections.Generic;
using ServerLibrary.Packets;

namespace Assets.Script.Common
{
	/// <summary>
	/// The jewellery a jewellery mail lets the player choose from, read once from
	/// Data/AccessoriesSelect.txt (MailID, grade, then a 1 or 0 for each accessory type).
	/// </summary>
	public static class AccessoriesSelectTable
	{
		/// <summary>
		/// The accessory types, in the order of each mail's flags.
		/// </summary>
		public static readonly ItemType[] AccessoryTypes = { ItemType.Ring, ItemType.Necklace, ItemType.Belt, ItemType.Bracelet };

		private static Dictionary<int, AccessoriesSelectInfo> m_infos;
		private static List<int> m_checkAccessories = new List<int>();

		/// <summary>
		/// The mail's flags (empty for a mail the table does not hold); the indices flagged 1 are
		/// kept for GetCheckAccessoriesList.
		/// </summary>
		public static List<int> GetAccessoriesItemList(int mailID)
		{
			AccessoriesSelectInfo info = Get(mailID);
			List<int> accessories = info != null ? info.Accessories : new List<int>();
			m_checkAccessories = new List<int>();
			for (int i = 0; i < accessories.Count; i++)
			{
				if (accessories[i] == 1)
					m_checkAccessories.Add(i);
			}
			return accessories;
		}

		/// <summary>
		/// The indices the player may choose from, of the mail last asked for.
		/// </summary>
		public static List<int> GetCheckAccessoriesList()
		{
			return m_checkAccessories;
		}

		public static AccessoriesSelectInfo Get(int mailID)
		{
			if (m_infos == null)
				m_infos = TableLoader.Load("AccessoriesSelect.txt", row => int.Parse(row[0]), row => new AccessoriesSelectInfo { Grade = (GradeType)System.Enum.Parse(typeof(GradeType), row[1]), Accessories = new List<string>(row).GetRange(2, row.Length - 2).ConvertAll(int.Parse) });

			AccessoriesSelectInfo info;
			return m_infos.TryGetValue(mailID, out info) ? info : null;
		}
	}
}
