/// <summary>
/// A reward drawn at the end of a battle.
/// </summary>
public class GachaResult
{
}
