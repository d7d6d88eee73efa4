using System;
using System.Collections.Generic;
using Assets.Script.Engine;
using ServerLibrary.Packets;

/// <summary>
/// The crafting recipes, read once from Data/ItemProduced.txt (id, group, reward type, reward id,
/// icon, title, explanation, material stack item id, material count).
/// </summary>
public static class ItemProducedTable
{
	private static List<ItemProducedInfo> m_infos;

	private static List<ItemProducedInfo> Infos
	{
		get
		{
			if (m_infos == null)
				m_infos = TableLoader.Load("ItemProduced.txt").ConvertAll(row => new ItemProducedInfo { ItemProducedID = int.Parse(row[0]), GroupID = int.Parse(row[1]), RewardType = (ItemProducedRewardType)Enum.Parse(typeof(ItemProducedRewardType), row[2]), RewardID = int.Parse(row[3]), Icon = row[4], Title = row[5], FrontExplanation = row[6], MaterialID = int.Parse(row[7]), MaterialCount = int.Parse(row[8]) });
			return m_infos;
		}
	}

	public static ItemProducedInfo[] GetByGroupId(int groupID)
	{
		return Infos.FindAll(info => info.GroupID == groupID).ToArray();
	}

	/// <summary>
	/// True when the bag holds the recipe's material in the count it needs.
	/// </summary>
	public static bool IsPossibleMaking(int itemProducedID)
	{
		ItemProducedInfo info = Infos.Find(recipe => recipe.ItemProducedID == itemProducedID);
		if (info == null)
			return false;

		StackInventoryItem owned = Engine.Instance.InventoryManager.GetStackInventoryItem(new StackItemTableID(info.MaterialID));
		return owned != null && owned.Count >= info.MaterialCount;
	}
}
