/*
 * Defines what a game camera must provide: position and rotation, quakes and a kill flash, colour
 * overlays, following a target or bone, idle framing, a timed slowdown, camera animation clips,
 * zoom and field-of-view offsets, screen projection and the active audio listener. Callers reach
 * the camera only through these members, so each implementation keeps its own state behind them. A
 * camera animation is started with SetCameraAnimation and can later be ended through the Handle it
 * returns.
 */
using Assets.Script.Engine;
using UnityEngine;

public interface ICameraScript
{
	Vector3 Position { get; set; }

	Quaternion Rotation { get; set; }

	bool HasToResetPosition { get; set; }

	UserControlHalt StopQuake { get; }

	void Quake(CreatureType creatureType);

	void Quake(AttackTable.CameraQuake cameraQuake);

	void QuakeAndFlashForKill();

	void ColorOverlay(Color color, bool enable);

	void SetTarget(ICameraTarget target, bool strongCameraTarget, string targetBone = "", float interpolationTime = 0f, float targetFollowTime = -1f);

	ICameraTarget GetCurrentTarget();

	string GetCurrentTargetBoneName();

	float GetRotationY();

	float OriginalRotationY { get; }

	void Slow(float delay, float rate, float time, float fadeOutTime);

	void EndSlow();

	void InitIdle(float distance, float fov, float latitude, float longitude, float heightOffset, float widthOffset, bool followTargetRotation);

	/// <summary>
	/// Takes the same framing arguments as InitIdle, plus changeTime, which defaults to 0.
	/// </summary>
	void SetIdle(float distance, float fov, float latitude, float longitude, float heightOffset, float widthOffset, bool followTargetRotation, float changeTime = 0f);

	CameraSnapshot Snap();

	/// <summary>
	/// The returned Handle is what StopCameraAnimation(Handle) takes to end this one animation; the
	/// parameterless overload takes no handle.
	/// </summary>
	Handle SetCameraAnimation(AnimationClip clip, float fadeInTime, float fadeOutTime, CameraAnimationPriority priority, bool enableCameraLight = false, float cameraLightIntensity = 1f, bool applyCameraLightToBg = false);

	/// <summary>
	/// Adds a target and bone for the clip, a follow time and many switches; every bool switch
	/// defaults to false, casting defaults to BOTH and light intensity to 1.
	/// </summary>
	Handle SetCameraAnimation(ICameraTarget animationTarget, string targetBoneName, AnimationClip clip, float targetFollowTime, float fadeInTime, float fadeOutTime, CameraAnimationPriority priority, bool stopUserControl = false, bool stopBattle = false, bool noDamage = false, bool stopQuake = false, bool enabledCharacterMark = false, bool enableCharacterSpeechBubble = false, bool eternalEffectEnable = false, bool changeFog = false, float fogStart = 0f, float fogEnd = 0f, bool hideWeatherEffect = false, CameraAnimationCasting casting = CameraAnimationCasting.BOTH, bool enableCameraLight = false, float cameraLightIntensity = 1f, bool applyCameraLightToBg = false);

	void StopCameraAnimation(Handle handle);

	void StopCameraAnimation();

	bool ZoomIn { get; set; }

	void SetZoom(float distOffset, float fovOffset, float zoomSpeed);

	bool RideZoom { get; set; }

	void SetRideZoom(float distOffset, float fovOffset, float zoomSpeed);

	void SetCurrentFov(float fieldOfView);

	float ZoomFovOffset { get; }

	float Fov { get; }

	float FovTracingOffset { get; set; }

	float ZoomDistanceOffset { get; }

	float Distance { get; }

	float DistanceTracingOffset { get; set; }

	/// <summary>
	/// Returns distance and field of view together through out parameters instead of two separate
	/// reads.
	/// </summary>
	void GetCurrentDistanceAndFov(out float distance, out float fov);

	Vector3 WorldToViewportPoint(Vector3 position);

	bool IsInScreen(Vector3 worldPos);

	float ReverseCalculateFov(Vector3 worldPos);

	float ReverseCalculateDistanceOffset(Vector3 worldPos);

	void Enable(bool isEnable);

	bool IsEnable { get; }

	Vector3 SpringTargetPosition { get; }

	AudioListenerType CurrentAudioListenerType { get; set; }

	AudioListener CurrentAudioListener { get; }

	float Logitude { get; }

	void ForceUpdate();

	void SetEnemy(ICameraTarget target);
}
