using System;

/// <summary>
/// The rewards a player chooses from.
/// </summary>
public static class SelectedItemTable
{
	public static SelectedItemInfo Get(int id)
	{
		throw new NotImplementedException();
	}
}
