// Replacement for the PieceManager source library (not served by a registry), written from OdinMounts'
// calls: a build piece from the asset bundle, with its names, station, category and costs.
using System.Collections.Generic;
using ItemManager;
using UnityEngine;

namespace PieceManager
{
	public enum CraftingTable
	{
		Forge,
	}

	public enum BuildPieceCategory
	{
		Crafting,
	}

	public class BuildPiece
	{
		private static readonly List<BuildPiece> registeredPieces = new();

		public readonly GameObject Prefab;
		public readonly LocalizeKey Name;
		public readonly LocalizeKey Description;
		public readonly Setting<CraftingTable> Crafting = new();
		public readonly Setting<BuildPieceCategory> Category = new();
		public readonly RequiredItemList RequiredItems = new();

		public BuildPiece(string assetBundleFileName, string prefabName)
		{
			Prefab = PrefabManager.RegisterPrefab(assetBundleFileName, prefabName);
			Name = new LocalizeKey("piece_" + prefabName);
			Description = new LocalizeKey("piece_" + prefabName + "_description");
			registeredPieces.Add(this);
		}
	}

	public class Setting<T>
	{
		public T Value { get; private set; }

		public void Set(T value) => Value = value;
	}

	public class RequiredItemList
	{
		public readonly List<(string itemName, int amount, bool recover)> Requirements = new();

		public void Add(string itemName, int amount, bool recover) => Requirements.Add((itemName, amount, recover));
	}

	/// <summary>
	/// Objects whose materials the renderer swaps to the game's shaders. Renderer work: the stand-in
	/// draws nothing, so this is a plain record.
	/// </summary>
	public static class MaterialReplacer
	{
		public enum ShaderType
		{
			UseUnityShader,
		}

		public static readonly Dictionary<GameObject, ShaderType> ObjectsForShaderSwap = new();

		public static void RegisterGameObjectForShaderSwap(GameObject go, ShaderType type) => ObjectsForShaderSwap[go] = type;
	}
}
