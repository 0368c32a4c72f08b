// Replacement for the ItemManager source library (not served by a registry), written from OdinMounts'
// calls: an item from the asset bundle, with its names, its recipe and whether its recipe is in the
// config. When the game's ObjectDB wakes, the items, their names and their recipes go into it.
using System.Collections.Generic;
using System.Linq;
using HarmonyLib;
using UnityEngine;

namespace ItemManager
{
	public enum CraftingTable
	{
		Workbench,
	}

	public enum Configurability
	{
		Disabled,
		Full,
	}

	public class Item
	{
		private static readonly List<Item> registeredItems = new();

		public readonly GameObject Prefab;
		public readonly LocalizeKey Name;
		public readonly LocalizeKey Description;
		public readonly CraftingStationList Crafting = new();
		public readonly RequiredResourceList RequiredItems = new();
		public int CraftAmount = 1;
		public Configurability Configurable = Configurability.Full;

		private static readonly Dictionary<CraftingTable, string> stationPrefabs = new() { [CraftingTable.Workbench] = "piece_workbench" };

		static Item() => new Harmony(typeof(Item).FullName).Patch(
			AccessTools.DeclaredMethod(typeof(ObjectDB), "Awake"), postfix: new HarmonyMethod(typeof(Item), nameof(RegisterAll)));

		public Item(string assetBundleFileName, string prefabName)
		{
			Prefab = PrefabManager.RegisterPrefab(assetBundleFileName, prefabName);
			Name = new LocalizeKey("item_" + prefabName);
			Description = new LocalizeKey("item_" + prefabName + "_description");
			registeredItems.Add(this);
		}

		private static void RegisterAll(ObjectDB __instance)
		{
			__instance.m_items.AddRange(registeredItems.Select(item => item.Prefab).Where(prefab => !__instance.m_items.Contains(prefab)));
			__instance.UpdateRegisters();
			foreach (Item item in registeredItems)
			{
				item.Register(__instance);
			}
		}

		private void Register(ObjectDB objectDB)
		{
			ItemDrop itemDrop = Prefab.GetComponent<ItemDrop>();
			itemDrop.m_itemData.m_shared.m_name = "$" + Name.Key;
			itemDrop.m_itemData.m_shared.m_description = "$" + Description.Key;
			if (Crafting.Table is not CraftingTable table)
			{
				return;
			}
			objectDB.m_recipes.Add(new Recipe
			{
				name = "Recipe_" + Prefab.name,
				m_item = itemDrop,
				m_amount = CraftAmount,
				m_craftingStation = ZNetScene.instance.GetPrefab(stationPrefabs[table])?.GetComponent<CraftingStation>(),
				m_minStationLevel = Crafting.Level,
				m_resources = RequiredItems.Requirements.Select(r => new Piece.Requirement
				{
					m_resItem = objectDB.GetItemPrefab(r.itemName)?.GetComponent<ItemDrop>(),
					m_amount = r.amount,
					m_amountPerLevel = r.amountPerLevel,
				}).ToArray(),
			});
		}
	}

	/// <summary>The station the item is crafted at; the item has one recipe, so the last added counts.</summary>
	public class CraftingStationList
	{
		public CraftingTable? Table { get; private set; }
		public int Level { get; private set; }

		public void Add(CraftingTable table, int level)
		{
			Table = table;
			Level = level;
		}
	}

	public class RequiredResourceList
	{
		public readonly List<(string itemName, int amount, int amountPerLevel)> Requirements = new();

		public void Add(string itemName, int amount, int amountPerLevel) => Requirements.Add((itemName, amount, amountPerLevel));
	}
}
