/// <summary>
/// Contract for enabling, launching, updating and disabling one command skill button.
/// </summary>
public interface ICommandSkillManager
{
	bool ButtonEnabled { get; }

	void SetEnable(int skillID, float buttonEnableTime);

	bool Launch();

	void Update();

	void SetDisable();

	float SkillRange { get; }
}
