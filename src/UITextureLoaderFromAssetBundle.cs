using System;
using UnityEngine;

/// <summary>
/// Shows a texture from the texture bundles on its UITexture, by name.
/// </summary>
public class UITextureLoaderFromAssetBundle : MonoBehaviour
{
	public void SetTextureName(string textureName)
	{
		throw new NotImplementedException();
	}
}
