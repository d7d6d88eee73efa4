using System;

/// <summary>
/// The crafting recipes.
/// </summary>
public static class ItemProducedTable
{
	public static ItemProducedInfo[] GetByGroupId(int groupID)
	{
		throw new NotImplementedException();
	}

	public static bool IsPossibleMaking(int itemProducedID)
	{
		throw new NotImplementedException();
	}
}
