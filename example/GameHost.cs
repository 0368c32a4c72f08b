// The host's part around the plug-in: what BepInEx does to load it, what the missing art would carry,
// the game's own content and the game waking. The tests reuse it.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BepInEx;
using OdinMounts;
using UnityEngine;

public static class GameHost
{
	public static readonly string[] Creatures =
	{
		"OM_ElephantWar01", "OM_ElephantWar02", "OM_ElephantWar03", "OM_CreatureFire", "OM_CreatureIce", "OM_CreatureToxic",
		"OM_UndeadHorse_Toxic", "OM_UndeadHorse_Fire", "OM_UndeadHorse_Ice", "OM_UndeadHorse_Rotten",
	};

	public static readonly string[] Eggs =
	{
		"OM_Egg_ElephantWar01", "OM_Egg_ElephantWar02", "OM_Egg_ElephantWar03", "OM_Egg_CreatureFire", "OM_Egg_CreatureIce",
		"OM_Egg_CreatureToxic", "OM_Egg_UndeadHorse_Fire", "OM_Egg_UndeadHorse_Ice", "OM_Egg_UndeadHorse_rotten", "OM_Egg_UndeadHorse_Toxic",
	};

	public static readonly string[] Items = Eggs.Concat(new[] { "OdinMountsFeed", "OM_LifeEssence", "OM_SaddleCreature", "OM_SaddleElephantWar", "OM_SaddleUndeadHorse" }).ToArray();

	public static readonly string[] Trophies = { "TrophyBoar", "TrophyDeer", "TrophyNeck" };

	private static readonly List<GameObject> s_gamePrefabs = new List<GameObject>();
	private static readonly List<GameObject> s_gameItems = new List<GameObject>();

	public static OdinMountsPlugin Plugin { get; private set; }

	public static string ConfigFile => Path.Combine(Paths.ConfigPath, "quaririx.OdinMounts.cfg");

	/// <summary>
	/// BepInEx's part: a fresh config folder under the working folder, a manager object given the
	/// plug-in, whose Awake runs as it is added.
	/// </summary>
	public static OdinMountsPlugin LoadPlugin()
	{
		if (Directory.Exists(Paths.ConfigPath))
		{
			Directory.Delete(Paths.ConfigPath, true);
		}
		Directory.CreateDirectory(Paths.ConfigPath);
		var manager = new GameObject("BepInEx_Manager");
		Host.Wake(manager);
		return Plugin = manager.AddComponent<OdinMountsPlugin>();
	}

	/// <summary>
	/// What the missing art's prefabs would carry, and the game's own content the plug-in names.
	/// Runs after loading the plug-in, before the game wakes.
	/// </summary>
	public static void BuildContent()
	{
		foreach (string name in Creatures)
		{
			bool elephant = name.Contains("Elephant");
			string[] attacks = elephant ? new[] { "OM_Elephant_Attack1", "OM_Elephant_Attack2", "OM_Elephant_Attack3" }
				: name.StartsWith("OM_Creature") ? new[] { name.Substring(3) + "_Attack1", name.Substring(3) + "_Attack2" }
				: new[] { 1, 2 }.Select(i => $"OM_atk_undeadhorse{name.Substring(15).ToLower()}_odinmounts{i}").ToArray();
			GameObject creature = Asset(name);
			creature.AddComponent<ZNetView>();
			creature.AddComponent<Humanoid>().m_defaultItems = attacks.Select(attack => WithItemDrop(Asset(attack))).ToArray();
			creature.AddComponent<MonsterAI>();
			GameObject saddle = Child(creature, "Saddle");
			saddle.SetActive(false);
			creature.AddComponent<Tameable>().m_saddle = saddle.AddComponent<Sadle>();
			GameObject pack = Child(creature, "Pack");
			pack.AddComponent<Container>().m_destroyedLootPrefab = Asset(elephant ? "ElephantCrate" : name.StartsWith("OM_Creature") ? "CreatureBags" : "HorseBags");
			pack.AddComponent<MountContainerDrop>();
		}
		foreach (string name in new[] { "ElephantCrate", "CreatureBags", "HorseBags" })
		{
			Asset(name).AddComponent<ZNetView>();
			Asset(name).AddComponent<Container>();
		}
		foreach (string name in Items)
		{
			GameObject item = Asset(name);
			item.AddComponent<ZNetView>();
			WithItemDrop(item);
		}
		foreach (string name in Eggs)
		{
			OdinMounts_EggGrow egg = Asset(name).AddComponent<OdinMounts_EggGrow>();
			egg.m_grownPrefab = Asset(Creatures.Single(c => string.Equals(c, "OM_" + name.Substring(7), System.StringComparison.OrdinalIgnoreCase)));
			egg.m_growingObject = Child(egg.gameObject, "Growing");
			egg.m_notGrowingObject = Child(egg.gameObject, "NotGrowing");
			egg.m_hatchEffect = new EffectList { m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = Asset("vfx_spawn_mount_odinmouns") } } };
		}
		s_gamePrefabs.Add(Station("piece_workbench", "$piece_workbench"));
		s_gamePrefabs.Add(Station("forge", "$piece_forge"));
		GameObject player = new GameObject("Player");
		player.AddComponent<ZNetView>();
		player.AddComponent<Player>();
		s_gamePrefabs.Add(player);
		foreach (string name in new[] { "Hammer", "Stone", "Coins", "RawMeat", "DeerMeat", "Copper", "Tin", "Coal", "SurtlingCore" }.Concat(Trophies))
		{
			GameObject item = WithItemDrop(new GameObject(name));
			item.GetComponent<ItemDrop>().m_itemData.m_shared.m_name = "$item_" + name.ToLower();
			s_gameItems.Add(item);
			s_gamePrefabs.Add(item);
		}
		s_gameItems[0].GetComponent<ItemDrop>().m_itemData.m_shared.m_buildPieces = new GameObject("_HammerPieceTable").AddComponent<PieceTable>();

		GameObject collector = Asset("VitalEssenceCollector");
		collector.AddComponent<ZNetView>();
		collector.AddComponent<Piece>();
		TrophyConverter converter = collector.AddComponent<TrophyConverter>();
		converter.m_name = "$piece_VitalEssenceCollector";
		converter.m_addTrophySwitches.Add(Child(collector, "AddTrophy").AddComponent<Switch>());
		converter.m_outputPoint = Child(collector, "Output").transform;
		converter.m_outputPoint.localPosition = new Vector3(0f, 1f, 1f);
		converter.m_outputItem = Asset("OM_LifeEssence").GetComponent<ItemDrop>();
		converter.m_allowedTrophies = s_gameItems.Where(item => item.name == "TrophyBoar" || item.name == "TrophyDeer").Select(item => item.GetComponent<ItemDrop>()).ToList();
		converter.m_trophiesRequired = 3;
		converter.m_conversionDurationSeconds = 10f;
	}

	/// <summary>The game wakes: its network and clock, the game, its prefab and item registries, the world's spawning.</summary>
	public static void WakeGame()
	{
		Host.Wake(new GameObject("_ZNet").AddComponent<ZNet>().gameObject);
		Host.Wake(new GameObject("_Game").AddComponent<Game>().gameObject);
		ZNetScene scene = new GameObject("_ZNetScene").AddComponent<ZNetScene>();
		scene.m_prefabs.AddRange(s_gamePrefabs);
		Host.Wake(scene.gameObject);
		ObjectDB objectDB = new GameObject("_ObjectDB").AddComponent<ObjectDB>();
		objectDB.m_items.AddRange(s_gameItems);
		Host.Wake(objectDB.gameObject);
		Host.Wake(new GameObject("_SpawnSystem").AddComponent<SpawnSystem>().gameObject);
	}

	/// <summary>A prefab from the plug-in's (placeholder) asset bundle, as the plug-in loaded it.</summary>
	public static GameObject Asset(string name) => AssetBundle.GetAllLoadedAssetBundles().Single().LoadAsset<GameObject>(name);

	private static GameObject WithItemDrop(GameObject gameObject)
	{
		gameObject.AddComponent<ItemDrop>();
		return gameObject;
	}

	private static GameObject Child(GameObject parent, string name)
	{
		var child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}

	private static GameObject Station(string name, string stationName)
	{
		var station = new GameObject(name);
		station.AddComponent<CraftingStation>().m_name = stationName;
		return station;
	}

	/// <summary>The player edits one value in the plug-in's config file.</summary>
	public static void EditConfig(string section, string key, string value)
	{
		List<string> lines = File.ReadAllLines(ConfigFile).ToList();
		int entry = lines.FindIndex(lines.IndexOf($"[{section}]"), line => line.StartsWith(key + " ="));
		lines[entry] = $"{key} = {value}";
		File.WriteAllLines(ConfigFile, lines);
	}

	/// <summary>Lets time pass, in real time too so the file watcher's events arrive, until the condition holds (five seconds at most).</summary>
	public static bool WaitFor(System.Func<bool> condition)
	{
		for (int i = 0; i < 200 && !condition(); i++)
		{
			System.Threading.Thread.Sleep(25);
			Host.Advance(0f);
		}
		return condition();
	}

	/// <summary>
	/// Another machine connecting: it announces this plug-in at a version (none if null) needing that
	/// version, and, from a server, its Force Server Config value.
	/// </summary>
	public static ZNetPeer Peer(string version, string forceServerConfig = null)
	{
		var peer = new ZNetPeer();
		if (version != null)
		{
			var mod = new ZNetPeer.ModInfo { m_version = version, m_minimumRequiredVersion = version };
			if (forceServerConfig != null)
			{
				mod.m_configValues["General.Force Server Config"] = forceServerConfig;
			}
			peer.m_mods["quaririx.OdinMounts"] = mod;
		}
		return peer;
	}

	public static Player SpawnPlayer(long id, string name, Vector3 position)
	{
		Player player = Object.Instantiate(ZNetScene.instance.GetPrefab("Player"), position, Quaternion.identity).GetComponent<Player>();
		player.SetPlayerID(id, name);
		return player;
	}

	/// <summary>This machine plays as the player: the game's local player and its profile.</summary>
	public static void PlayAs(Player player)
	{
		Player.m_localPlayer = player;
		Game.instance.m_playerProfile = new PlayerProfile { m_playerID = player.GetPlayerID() };
	}

	/// <summary>The game's crafting and dropping: the item, made by the crafter at a quality, lies on the ground beside them.</summary>
	public static ItemDrop DropCrafted(Player crafter, string item, int quality, int stack = 1)
	{
		ItemDrop drop = Object.Instantiate(ZNetScene.instance.GetPrefab(item), crafter.transform.position + new Vector3(0f, 0f, 2f), Quaternion.identity).GetComponent<ItemDrop>();
		drop.m_itemData.m_crafterID = crafter.GetPlayerID();
		drop.m_itemData.m_crafterName = crafter.GetPlayerName();
		drop.m_itemData.m_quality = quality;
		drop.m_itemData.m_stack = stack;
		return drop;
	}

	/// <summary>A mount as a loaded world holds it: its saved ZDO says whether it is tamed and who owns it.</summary>
	public static Humanoid SpawnMount(string creature, Player owner, Vector3 position, bool tamed = true)
	{
		var zdo = new ZDO();
		zdo.Set("tamed", tamed);
		if (owner != null)
		{
			zdo.Set("mountOwnerID", owner.GetPlayerID());
			zdo.Set("mountOwnerName", owner.GetPlayerName());
		}
		ZNetView.m_initZDO = zdo;
		return Object.Instantiate(ZNetScene.instance.GetPrefab(creature), position, Quaternion.identity).GetComponent<Humanoid>();
	}
}
