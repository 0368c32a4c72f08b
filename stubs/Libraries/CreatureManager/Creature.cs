// Replacement for the CreatureManager source library (not served by a registry), written from
// OdinMounts' calls: a creature from the asset bundle with its name, its settings and where and when
// it may spawn. Its Range is the plug-in's own LocationManager.Range.
using System;
using System.Collections.Generic;
using ItemManager;
using LocationManager;
using UnityEngine;

namespace CreatureManager
{
	// Values as the game's Heightmap.BiomeArea flags.
	public enum SpawnArea
	{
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
		private bool attackImmediately;
		private bool canBeTamed;
		private float health;
		private float regenAllHpTime;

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

		public Creature EnableStars(bool stars, bool attackAtOnce) => Configure(() =>
		{
			canHaveStars = stars;
			attackImmediately = attackAtOnce;
		});

		private Creature Configure(Action set)
		{
			set();
			return this;
		}
	}
}
