// Replacement for the ItemManager source library (not served by a registry), written from OdinMounts'
// calls: an item from the asset bundle, with its names, its recipe and whether its recipe is in the
// config. When the game's ObjectDB wakes, the items, their names and their recipes go into it; an
// item not marked Configurability.Disabled has its recipe's station, level and costs bound in the
// plug-in's config, and its recipe follows them.
using System.Collections.Generic;
using System.Linq;
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;

namespace ItemManager
{
	public enum CraftingTable
	{
		/// <summary>
		/// Only Workbench is listed in this stub; ItemManager's CraftingTable also names the game's
		/// other stations, such as Forge.
		/// </summary>
		Workbench,
	}

	/// <summary>
	/// A plain enum in this stub; ItemManager's Configurability is a flags enum whose Full combines
	/// its recipe, stats, drop and trader parts.
	/// </summary>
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

		private Recipe recipe;
		private ConfigEntry<CraftingTable> stationConfig;
		private ConfigEntry<int> levelConfig;
		private ConfigEntry<string> costsConfig;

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
			objectDB.m_recipes.Add(recipe = new Recipe { name = "Recipe_" + Prefab.name, m_item = itemDrop, m_amount = CraftAmount });
			if (Configurable != Configurability.Disabled && stationConfig == null)
			{
				ConfigFile config = UnityEngine.Object.FindObjectsOfType<BaseUnityPlugin>().Single(plugin => plugin.GetType().Assembly == typeof(Item).Assembly).Config;
				string costs = string.Join(",", RequiredItems.Requirements.Select(r => $"{r.itemName}:{r.amount}:{r.amountPerLevel}"));
				stationConfig = config.Bind(Prefab.name, "Crafting Station", table, new ConfigDescription($"Crafting station where {Prefab.name} is available."));
				levelConfig = config.Bind(Prefab.name, "Crafting Station Level", Crafting.Level, new ConfigDescription("Required level of the crafting station."));
				costsConfig = config.Bind(Prefab.name, "Crafting Costs", costs, new ConfigDescription("Item:amount:amount per level, comma separated."));
				stationConfig.SettingChanged += (_, _) => UpdateRecipe();
				levelConfig.SettingChanged += (_, _) => UpdateRecipe();
				costsConfig.SettingChanged += (_, _) => UpdateRecipe();
			}
			UpdateRecipe();
		}

		private void UpdateRecipe()
		{
			IEnumerable<(string itemName, int amount, int amountPerLevel)> requirements = costsConfig == null ? RequiredItems.Requirements
				: costsConfig.Value.Split(',').Where(cost => cost.Trim().Length > 0).Select(cost => cost.Split(':'))
					.Select(cost => (cost[0].Trim(), int.Parse(cost[1]), cost.Length > 2 ? int.Parse(cost[2]) : 0));
			recipe.m_craftingStation = ZNetScene.instance.GetPrefab(stationPrefabs[stationConfig?.Value ?? Crafting.Table.Value])?.GetComponent<CraftingStation>();
			recipe.m_minStationLevel = levelConfig?.Value ?? Crafting.Level;
			recipe.m_resources = requirements.Select(r => new Piece.Requirement
			{
				m_resItem = ObjectDB.instance.GetItemPrefab(r.itemName)?.GetComponent<ItemDrop>(),
				m_amount = r.amount,
				m_amountPerLevel = r.amountPerLevel,
			}).ToArray();
		}
	}

	/// <summary>The station the item is crafted at; the item has one recipe, so the last added counts.</summary>
	public class CraftingStationList
	{
		public CraftingTable? Table { get; private set; }
		public int Level { get; private set; }

		/// <summary>
		/// Each Add replaces the last station in this stub; ItemManager keeps every station added
		/// and makes a recipe for each.
		/// </summary>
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
