using System;

namespace Assets.Script.AssetBundles
{
	/// <summary>
	/// Loads a dialog's prefab from its UI bundle and instantiates it under the UI root.
	/// </summary>
	public class UIBundleLoader
	{
		public void OnLoadFromAssetBundle<T>(UIBundleType bundleType, Action<T> onLoaded) where T : DialogComponent
		{
			throw new NotImplementedException();
		}

		public void GetCashedDialog<T>(UIBundleType bundleType, out T dialog) where T : DialogComponent
		{
			throw new NotImplementedException();
		}
	}
}
