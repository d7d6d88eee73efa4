using UnityEngine;

/// <summary>
/// Shows a texture on its UITexture, by name: the texture of that name from the installed bundle of
/// that name (in lower case). A texture whose bundle is not installed leaves the widget blank.
/// </summary>
public class UITextureLoaderFromAssetBundle : MonoBehaviour
{
	private string m_textureName;

	public void SetTextureName(string textureName)
	{
		if (m_textureName == textureName)
			return;

		m_textureName = textureName;
		UITexture texture = GetComponent<UITexture>();
		texture.mainTexture = null;
		AssetBundle bundle = AssetBundle.LoadFromFile(AssetBundleUtil.AssetBundleFullPath(textureName.ToLower()));
		if (bundle == null)
			return;

		texture.mainTexture = bundle.LoadAsset<Texture2D>(textureName);
		bundle.Unload(false);
	}
}
