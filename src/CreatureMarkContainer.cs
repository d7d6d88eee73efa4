using System;
using UnityEngine;

/// <summary>
/// Holds the name marks over the creatures in the scene.
/// </summary>
public class CreatureMarkContainer : MonoBehaviour
{
	public void SetContainerVisibleMode(bool visible, float fadeTime)
	{
		throw new NotImplementedException();
	}
}
