/// <summary>
/// Overlay state drawn on a level-up renderer: none, selected, locked or needing more.
/// </summary>
public enum LevelupRendererOverlayType
{
	None,
	Select,
	Lock,
	NeedMore
}
