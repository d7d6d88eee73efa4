/*
 * Minimal camera contract: follow a creature, report Y rotation and quake for a time.
 */
using Assets.Script.Engine;

public interface IGameCamera
{
	void SetTarget(CreatureScript creature);

	float GetRotationY();

	void Quake(float time);
}
