using System;

/// <summary>
/// The game's numbers by FormulaDataTitle.
/// </summary>
public static class FormulaTable
{
	public class FormulaInfo
	{
		public int Value;
	}

	public static FormulaInfo Get(FormulaDataTitle title)
	{
		throw new NotImplementedException();
	}
}
