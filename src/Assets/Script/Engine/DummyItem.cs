namespace Assets.Script.Engine
{
	/// <summary>
	/// An item a creature wears only for show (team weapons and costumes).
	/// </summary>
	public class DummyItem
	{
		public int ItemTableID;
		public int Level;
	}
}
