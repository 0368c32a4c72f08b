// Replacement for the ItemManager source library (not served by a registry), written from OdinMounts'
// calls: an item from the asset bundle, with its names, its recipe and whether its recipe is in the
// config.
using System.Collections.Generic;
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

		public Item(string assetBundleFileName, string prefabName)
		{
			Prefab = PrefabManager.RegisterPrefab(assetBundleFileName, prefabName);
			Name = new LocalizeKey("item_" + prefabName);
			Description = new LocalizeKey("item_" + prefabName + "_description");
			registeredItems.Add(this);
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
