namespace Assets.Script.Engine
{
	/// <summary>
	/// What the screens reach through the game's singleton.
	/// </summary>
	public interface IEngine
	{
		UIContainer UIContainer { get; }
	}
}
