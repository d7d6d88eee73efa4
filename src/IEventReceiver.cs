/*
 * Contract for a networked object that triggers activate by event index, with a once-only flag and
 * a disable flag.
 */
using Assets.Script.Engine;
using ServerLibrary.Packets;
using UnityEngine;

public interface IEventReceiver
{
	string Name { get; }

	NetID NetID { get; }

	void TriggerActivate(CreatureScript activator, GameObject trigger, int eventIndex);

	string[] EventNames { get; }

	bool DoOnce { get; }

	bool Disabled { get; set; }

	bool Activated { get; }
}
