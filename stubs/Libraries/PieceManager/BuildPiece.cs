// Replacement for the PieceManager source library (not served by a registry), written from OdinMounts'
// calls: a build piece from the asset bundle, with its names, station, category and costs. When the
// game's ObjectDB wakes, the piece gets them and joins the hammer's build menu.
using System;
using System.Collections.Generic;
using System.Linq;
using HarmonyLib;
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

		private static readonly Dictionary<CraftingTable, string> stationPrefabs = new() { [CraftingTable.Forge] = "forge" };

		static BuildPiece() => new Harmony(typeof(BuildPiece).FullName).Patch(
			AccessTools.DeclaredMethod(typeof(ObjectDB), "Awake"), postfix: new HarmonyMethod(typeof(BuildPiece), nameof(RegisterAll)));

		public BuildPiece(string assetBundleFileName, string prefabName)
		{
			Prefab = PrefabManager.RegisterPrefab(assetBundleFileName, prefabName);
			Name = new LocalizeKey("piece_" + prefabName);
			Description = new LocalizeKey("piece_" + prefabName + "_description");
			registeredPieces.Add(this);
		}

		private static void RegisterAll(ObjectDB __instance)
		{
			foreach (BuildPiece piece in registeredPieces)
			{
				piece.Register(__instance);
			}
		}

		private void Register(ObjectDB objectDB)
		{
			Piece piece = Prefab.GetComponent<Piece>();
			piece.m_name = "$" + Name.Key;
			piece.m_description = "$" + Description.Key;
			piece.m_category = (Piece.PieceCategory)Enum.Parse(typeof(Piece.PieceCategory), Category.Value.ToString());
			piece.m_craftingStation = ZNetScene.instance.GetPrefab(stationPrefabs[Crafting.Value])?.GetComponent<CraftingStation>();
			piece.m_resources = RequiredItems.Requirements.Select(r => new Piece.Requirement
			{
				m_resItem = objectDB.GetItemPrefab(r.itemName)?.GetComponent<ItemDrop>(),
				m_amount = r.amount,
				m_recover = r.recover,
			}).ToArray();
			List<GameObject> hammerPieces = objectDB.GetItemPrefab("Hammer").GetComponent<ItemDrop>().m_itemData.m_shared.m_buildPieces.m_pieces;
			if (!hammerPieces.Contains(Prefab))
			{
				hammerPieces.Add(Prefab);
			}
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
