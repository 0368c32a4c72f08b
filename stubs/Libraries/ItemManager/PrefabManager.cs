// Replacement for the prefab part of the ItemManager source library (not served by a registry), written
// from OdinMounts' calls; the PieceManager and CreatureManager replacements load through it too. It
// loads prefabs from the plug-in's embedded asset bundles.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace ItemManager
{
	public static class PrefabManager
	{
		private static readonly Dictionary<string, AssetBundle> bundles = new();
		private static readonly List<GameObject> prefabs = new();

		public static GameObject RegisterPrefab(string assetBundleFileName, string prefabName, string folderName = "assets")
		{
			string resourceEnd = $"{folderName}.{assetBundleFileName}";
			if (!bundles.TryGetValue(resourceEnd, out AssetBundle bundle))
			{
				Assembly assembly = typeof(PrefabManager).Assembly;
				string resource = assembly.GetManifestResourceNames().Single(name => name.EndsWith(resourceEnd));
				bundles[resourceEnd] = bundle = AssetBundle.LoadFromStream(assembly.GetManifestResourceStream(resource));
			}
			GameObject prefab = bundle.LoadAsset<GameObject>(prefabName);
			if (!prefabs.Contains(prefab))
			{
				prefabs.Add(prefab);
			}
			return prefab;
		}
	}
}
