/*
 * Networked trigger contract: force an interaction count from an activator, or destroy the trigger
 * immediately.
 */
using Assets.Script.Engine;
using ServerLibrary.Packets;

public interface ITriggerInteraction
{
	NetID NetID { get; }

	void ForceInteraction(CreatureScript activator, int interactionCount);

	void DestroyNow();
}
