// Replacement for the prefab part of the ItemManager source library (not served by a registry), written
// from OdinMounts' calls; the PieceManager and CreatureManager replacements load through it too. It
// loads prefabs from the plug-in's embedded asset bundles and adds them to the game's ZNetScene when it
// wakes, so they can be spawned by name.
using System.Collections.Generic;
using HarmonyLib;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace ItemManager
{
	public static class PrefabManager
	{
		private static readonly Dictionary<string, AssetBundle> bundles = new();
		private static readonly List<GameObject> prefabs = new();

		static PrefabManager() => new Harmony(typeof(PrefabManager).FullName).Patch(
			AccessTools.DeclaredMethod(typeof(ZNetScene), "Awake"), prefix: new HarmonyMethod(typeof(PrefabManager), nameof(AddPrefabs)));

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

		private static void AddPrefabs(ZNetScene __instance)
		{
			__instance.m_prefabs.AddRange(prefabs.Where(prefab => !__instance.m_prefabs.Contains(prefab)));
		}
	}
}
