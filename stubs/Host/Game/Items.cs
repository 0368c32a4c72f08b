// Stand-in for the game's items, inventories, containers, recipes, build pieces, switches and effects,
// and its item registry (ObjectDB). Plain state; only the members OdinMounts and its library
// replacements call, and adding items to an inventory, which the host side needs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ItemDrop : MonoBehaviour, Hoverable
{
	public ItemData m_itemData = new ItemData();

	public string GetHoverText() => GetHoverName() + (m_itemData.m_stack > 1 ? " x" + m_itemData.m_stack : "");
	public string GetHoverName() => Localization.instance.Localize(m_itemData.m_shared.m_name);

	[Serializable]
	public class ItemData
	{
		public int m_stack = 1;
		public int m_quality = 1;
		public long m_crafterID;
		public string m_crafterName = "";
		public SharedData m_shared = new SharedData();
		[NonSerialized]
		public GameObject m_dropPrefab;

		[Serializable]
		public class SharedData
		{
			public string m_name = "";
			public string m_description = "";
			public PieceTable m_buildPieces;
		}
	}
}

public class Inventory
{
	private readonly List<ItemDrop.ItemData> m_inventory = new List<ItemDrop.ItemData>();

	public int NrOfItems() => m_inventory.Count;
	public List<ItemDrop.ItemData> GetAllItems() => m_inventory;
	public ItemDrop.ItemData GetItem(string name) => m_inventory.FirstOrDefault(item => item.m_shared.m_name == name);

	/// <summary>Host side: a stack of the prefab's item enters the inventory.</summary>
	public void AddItem(GameObject prefab, int amount)
	{
		ItemDrop.ItemData source = prefab.GetComponent<ItemDrop>().m_itemData;
		// Appends one new stack holding the whole amount and sharing the prefab's m_shared. It
		// does not merge into a stack already held or check for room, whereas the game's inventory
		// fills existing stacks and has a fixed grid.
		m_inventory.Add(new ItemDrop.ItemData { m_stack = amount, m_quality = source.m_quality, m_shared = source.m_shared, m_dropPrefab = prefab });
	}

	public bool RemoveItem(ItemDrop.ItemData item, int amount)
	{
		item.m_stack -= amount;
		if (item.m_stack <= 0)
		{
			m_inventory.Remove(item);
		}
		return true;
	}

	public void MoveAll(Inventory fromInventory)
	{
		m_inventory.AddRange(fromInventory.m_inventory);
		fromInventory.m_inventory.Clear();
	}

	public void RemoveAll() => m_inventory.Clear();
}

public class Container : MonoBehaviour
{
	public GameObject m_destroyedLootPrefab;

	private readonly Inventory m_inventory = new Inventory();

	public Inventory GetInventory() => m_inventory;

	// No GUI: opening the container shows nothing; true says it opened.
	public bool Interact(Humanoid character, bool hold, bool alt) => true;
}

public class Switch : MonoBehaviour
{
	public delegate bool Callback(Switch caller, Humanoid user, ItemDrop.ItemData item);
	public delegate string TooltipCallback();

	public Callback m_onUse;
	public TooltipCallback m_onHover;

	public bool Interact(Humanoid character, bool hold, bool alt) => m_onUse != null && m_onUse(this, character, null);
	public bool UseItem(Humanoid user, ItemDrop.ItemData item) => m_onUse != null && m_onUse(this, user, item);
	public string GetHoverText() => m_onHover != null ? m_onHover() : "";
}

public interface Hoverable
{
	string GetHoverText();
	string GetHoverName();
}

public interface IHasHoverMenuExtended
{
	bool CanUseItems(Player player, Switch switchRef, bool sendErrorMessage = true);
	bool TryGetItems(Player player, Switch switchRef, out List<string> items);
}

[Serializable]
public class EffectList
{
	public EffectData[] m_effectPrefabs = new EffectData[0];

	/// <summary>
	/// The scale and variant arguments are ignored and every listed prefab is instantiated at the
	/// given pose, whereas the game skips effects of another variant and scales some effects.
	/// </summary>
	public GameObject[] Create(Vector3 basePos, Quaternion baseRot, Transform baseParent = null, float scale = 1f, int variant = -1)
		=> m_effectPrefabs.Select(effect => UnityEngine.Object.Instantiate(effect.m_prefab, basePos, baseRot, baseParent)).ToArray();

	[Serializable]
	public class EffectData
	{
		public GameObject m_prefab;
	}
}

public class CraftingStation : MonoBehaviour
{
	public string m_name = "";
}

public class Recipe : UnityEngine.Object
{
	public ItemDrop m_item;
	public int m_amount = 1;
	public bool m_enabled = true;
	public CraftingStation m_craftingStation;
	public int m_minStationLevel = 1;
	public Piece.Requirement[] m_resources = new Piece.Requirement[0];
}

public class Piece : MonoBehaviour
{
	public string m_name = "";
	public string m_description = "";
	public PieceCategory m_category;
	public CraftingStation m_craftingStation;
	public Requirement[] m_resources = new Requirement[0];

	public enum PieceCategory
	{
		Misc,
		Crafting,
	}

	[Serializable]
	public class Requirement
	{
		public ItemDrop m_resItem;
		public int m_amount = 1;
		public int m_amountPerLevel = 1;
		public bool m_recover = true;
	}
}

public class PieceTable : MonoBehaviour
{
	public List<GameObject> m_pieces = new List<GameObject>();
}

public class ObjectDB : MonoBehaviour
{
	public static ObjectDB instance;

	public List<GameObject> m_items = new List<GameObject>();
	public List<Recipe> m_recipes = new List<Recipe>();

	private readonly Dictionary<int, GameObject> m_itemByHash = new Dictionary<int, GameObject>();

	private void Awake()
	{
		instance = this;
		UpdateRegisters();
	}

	public void UpdateRegisters()
	{
		m_itemByHash.Clear();
		foreach (GameObject item in m_items)
		{
			m_itemByHash[item.name.GetStableHashCode()] = item;
		}
	}

	public GameObject GetItemPrefab(string name) => m_itemByHash.TryGetValue(name.GetStableHashCode(), out GameObject item) ? item : null;
}
