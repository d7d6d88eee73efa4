/*
 * Contract for controlling a spawned effect instance: destroying it, changing its speeds, moving,
 * rotating, showing or hiding it, and exposing its GameObject.
 */
using UnityEngine;

public interface IEffectHandle
{
	void Destroy(bool destroyNow = false);

	bool TryKillAllParticles();

	void ChangeTimerDestructSpeed(float animationSpeed);

	void ChangeParticlesSpeed(float animationSpeed);

	void ChangeEffectsSpeed(float animationSpeed);

	bool ActiveSelf { get; }

	Vector3 Position { get; set; }

	Quaternion Rotation { get; set; }

	void SetActive(bool active);

	void Hide(bool hide);

	GameObject EffectInstance { get; }
}
