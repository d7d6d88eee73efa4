using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Script.AssetBundles
{
	/// <summary>
	/// Loads a dialog's prefab from its UI bundle (the bundle and the prefab are named after the
	/// UIBundleType in lower case), instantiates it under the UI root and hands back its component.
	/// The last dialog opened from each bundle is kept for GetCashedDialog.
	/// </summary>
	public class UIBundleLoader
	{
		private readonly Transform m_uiRoot;
		private readonly Dictionary<UIBundleType, DialogComponent> m_cashedDialogs = new Dictionary<UIBundleType, DialogComponent>();

		public UIBundleLoader(Transform uiRoot)
		{
			m_uiRoot = uiRoot;
		}

		public void OnLoadFromAssetBundle<T>(UIBundleType bundleType, Action<T> onLoaded) where T : DialogComponent
		{
			string bundleName = bundleType.ToString().ToLower();
			AssetBundle bundle = AssetBundle.LoadFromFile(AssetBundleUtil.AssetBundleFullPath(bundleName));
			if (bundle == null)
			{
				Util.DevLogFormat("UI bundle {0} is not installed", bundleName);
				return;
			}

			GameObject prefab = bundle.LoadAsset<GameObject>(bundleName);
			bundle.Unload(false);

			T dialog = Object.Instantiate(prefab, m_uiRoot).GetComponent<T>();
			m_cashedDialogs[bundleType] = dialog;
			onLoaded(dialog);
		}

		public void GetCashedDialog<T>(UIBundleType bundleType, out T dialog) where T : DialogComponent
		{
			DialogComponent cashed;
			m_cashedDialogs.TryGetValue(bundleType, out cashed);
			dialog = cashed != null ? cashed as T : null;
		}
	}
}
