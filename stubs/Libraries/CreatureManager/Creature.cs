// Replacement for the CreatureManager source library (not served by a registry), written from
// OdinMounts' calls: a creature from the asset bundle with its name, its settings and where and when
// it may spawn. Its Range is the plug-in's own LocationManager.Range. When the game's ZNetScene wakes,
// each creature prefab gets its name, health, taming and food; one whose spawning is enabled joins the
// spawn list that is added to the world's spawn systems.
using System;
using System.Collections.Generic;
using System.Linq;
using HarmonyLib;
using ItemManager;
using LocationManager;
using UnityEngine;

namespace CreatureManager
{
	// Values as the game's Heightmap.BiomeArea flags.
	public enum SpawnArea
	{
		/// <summary>
		/// Only Everywhere is listed in this stub; CreatureManager's SpawnArea also has Center and
		/// Edge.
		/// </summary>
		Everywhere = 3,
	}

	public enum Forest
	{
		Yes,
		No,
		Both,
	}

	// Flags named as the game's environments.
	[Flags]
	public enum Weather
	{
		Fog = 1,
		BlackForestFog = 2,
	}

	public enum GlobalKey
	{
		/// <summary>
		/// Only None is listed in this stub; CreatureManager's GlobalKey also names the keys the
		/// game sets when a boss is defeated.
		/// </summary>
		None,
	}

	public enum SpawnTime
	{
		Day,
		Night,
		Always,
	}

	public class Creature
	{
		private static readonly List<Creature> registeredCreatures = new();
		private static SpawnSystemList spawnList;

		public readonly GameObject Prefab;
		private readonly LocalizeKey localize;
		private Heightmap.Biome biome;
		private SpawnArea spawnArea = SpawnArea.Everywhere;
		private Range requiredAltitude = new(-1000f, 1000f);
		private Range requiredOceanDepth = new(0f, 0f);
		private string foodItems = "";
		private Forest forestSpawn = Forest.Both;
		private Weather requiredWeather;
		private GlobalKey requiredGlobalKey = GlobalKey.None;
		private float spawnChance = 100f;
		private Range groupSize = new(1f, 1f);
		private float spawnInterval = 1000f;
		private SpawnTime spawnTime = SpawnTime.Always;
		private int maximum = 1;
		private bool canSpawn = true;
		private bool canHaveStars = true;
		private bool canHaveMoreStars;
		private bool canBeTamed;
		private float health;
		private float regenAllHpTime;

		static Creature()
		{
			var harmony = new Harmony(typeof(Creature).FullName);
			harmony.Patch(AccessTools.DeclaredMethod(typeof(ZNetScene), "Awake"), postfix: new HarmonyMethod(typeof(Creature), nameof(RegisterAll)));
			harmony.Patch(AccessTools.DeclaredMethod(typeof(SpawnSystem), "Awake"), postfix: new HarmonyMethod(typeof(Creature), nameof(AddSpawnList)));
		}

		public Creature(string GUID, string name, string folderName)
		{
			Prefab = PrefabManager.RegisterPrefab(GUID, name, folderName);
			localize = new LocalizeKey("enemy_" + name);
			registeredCreatures.Add(this);
		}

		public LocalizeKey Localize() => localize;

		public Creature ConfigureBiome(Heightmap.Biome value) => Configure(() => biome = value);
		public Creature ConfigureSpawnArea(SpawnArea value) => Configure(() => spawnArea = value);
		public Creature ConfigureRequiredAltitude(Range value) => Configure(() => requiredAltitude = value);
		public Creature ConfigureRequiredOceanDepth(Range value) => Configure(() => requiredOceanDepth = value);
		public Creature ConfigureFoodItems(string value) => Configure(() => foodItems = value);
		public Creature ConfigureForestSpawn(Forest value) => Configure(() => forestSpawn = value);
		public Creature ConfigureRequiredWeather(Weather value) => Configure(() => requiredWeather = value);
		public Creature ConfigureRequiredGlobalKey(GlobalKey value) => Configure(() => requiredGlobalKey = value);
		public Creature ConfigureSpawnChance(float value) => Configure(() => spawnChance = value);
		public Creature ConfigureGroupSize(Range value) => Configure(() => groupSize = value);
		public Creature ConfigureSpawnInterval(float value) => Configure(() => spawnInterval = value);
		public Creature ConfigureSpawnTime(SpawnTime value) => Configure(() => spawnTime = value);
		public Creature ConfigureMaximum(int value) => Configure(() => maximum = value);
		public Creature EnableSpawning(bool value) => Configure(() => canSpawn = value);
		public Creature EnableTaming() => Configure(() => canBeTamed = true);
		public Creature ConfigureHealth(float value) => Configure(() => health = value);
		public Creature ConfigureRegenAllHpTime(float value) => Configure(() => regenAllHpTime = value);

		public Creature EnableStars(bool stars, bool moreStars) => Configure(() =>
		{
			canHaveStars = stars;
			canHaveMoreStars = moreStars;
		});

		/// <summary>
		/// In this stub each Configure call only stores its value on the object. CreatureManager
		/// also binds the creature's settings in the plug-in's config, unless its configuration is
		/// turned off.
		/// </summary>
		private Creature Configure(Action set)
		{
			set();
			return this;
		}
	
		private static void RegisterAll(ZNetScene __instance)
		{
			spawnList ??= new GameObject("CreatureManager spawns").AddComponent<SpawnSystemList>();
			spawnList.m_spawners.Clear();
			foreach (Creature creature in registeredCreatures)
			{
				creature.Register(__instance);
			}
		}

		private static void AddSpawnList(SpawnSystem __instance)
		{
			if (spawnList != null && !__instance.m_spawnLists.Contains(spawnList))
			{
				__instance.m_spawnLists.Add(spawnList);
			}
		}

		private void Register(ZNetScene scene)
		{
			Character character = Prefab.GetComponent<Character>();
			character.m_name = "$" + localize.Key;
			if (health > 0f)
			{
				character.m_health = health;
			}
			if (canBeTamed && Prefab.GetComponent<Tameable>() == null)
			{
				Prefab.AddComponent<Tameable>();
			}
			Prefab.GetComponent<MonsterAI>().m_consumeItems = foodItems.Split(',')
				.Select(food => scene.GetPrefab(food.Trim())?.GetComponent<ItemDrop>())
				.Where(food => food != null).ToList();
			if (!canSpawn)
			{
				return;
			}
			spawnList.m_spawners.Add(new SpawnSystem.SpawnData
			{
				m_name = Prefab.name,
				m_prefab = Prefab,
				m_biome = biome,
				m_biomeArea = (Heightmap.BiomeArea)spawnArea,
				m_maxSpawned = maximum,
				m_spawnInterval = spawnInterval,
				m_spawnChance = spawnChance,
				m_groupSizeMin = (int)groupSize.min,
				m_groupSizeMax = (int)groupSize.max,
				m_minAltitude = requiredAltitude.min,
				m_maxAltitude = requiredAltitude.max,
				m_minOceanDepth = requiredOceanDepth.min,
				m_maxOceanDepth = requiredOceanDepth.max,
				m_spawnAtDay = spawnTime != SpawnTime.Night,
				m_spawnAtNight = spawnTime != SpawnTime.Day,
				m_inForest = forestSpawn != Forest.No,
				m_outsideForest = forestSpawn != Forest.Yes,
				m_requiredGlobalKey = requiredGlobalKey == GlobalKey.None ? "" : requiredGlobalKey.ToString(),
				m_requiredEnvironments = Enum.GetValues(typeof(Weather)).Cast<Weather>().Where(w => requiredWeather.HasFlag(w)).Select(w => w.ToString()).ToList(),
			});
		}
	}
}
