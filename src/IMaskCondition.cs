/// <summary>
/// Contract for reading, setting and resetting a byte level stored per mask index.
/// </summary>
public interface IMaskCondition
{
	byte GetLevel(byte maskIndex);

	void ChangeLevel(byte maskIndex, byte level);

	void ResetLevel(byte maskIndex);

	void ResetAllLevels();
}
