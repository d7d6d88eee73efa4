/// <summary>
/// A drawn reward as the result screen shows it.
/// </summary>
public class GachaData
{
}
