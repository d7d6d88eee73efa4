using UnityEngine;

/// <summary>
/// Holds the name marks over the creatures in the scene.
/// </summary>
public class CreatureMarkContainer : MonoBehaviour
{
	/// <summary>
	/// Fades the marks in or out over fadeTime seconds.
	/// </summary>
	public void SetContainerVisibleMode(bool visible, float fadeTime)
	{
		TweenAlpha.Begin(gameObject, fadeTime, visible ? 1f : 0f);
	}
}
