using System;
using UnityEngine;

/// <summary>
/// Holds the speech bubbles over the creatures in the scene.
/// </summary>
public class SpeechBubbleContainer : MonoBehaviour
{
	public void SetContainerVisibleMode(bool visible, float fadeTime)
	{
		throw new NotImplementedException();
	}
}
