// Stand-in for the rest of the game the plug-in touches: biomes, spawn lists, the game and player
// profile, words in the selected language, input buttons, menus, messages and prefab names. Plain
// state; only the members OdinMounts and its library replacements call.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class Heightmap
{
	[Flags]
	public enum Biome
	{
		None = 0,
		Meadows = 1,
		Swamp = 2,
		Mountain = 4,
		BlackForest = 8,
	}

	[Flags]
	public enum BiomeArea
	{
		Edge = 1,
		Median = 2,
		Everything = Edge | Median,
	}
}

public class SpawnSystem : MonoBehaviour
{
	public List<SpawnSystemList> m_spawnLists = new List<SpawnSystemList>();

	// The game gathers its spawn lists as the world wakes; mods add theirs here.
	private void Awake()
	{
	}

	[Serializable]
	public class SpawnData
	{
		public string m_name = "";
		public bool m_enabled = true;
		public GameObject m_prefab;
		public Heightmap.Biome m_biome;
		public Heightmap.BiomeArea m_biomeArea = Heightmap.BiomeArea.Everything;
		public int m_maxSpawned = 1;
		public float m_spawnInterval = 4f;
		public float m_spawnChance = 100f;
		public int m_groupSizeMin = 1;
		public int m_groupSizeMax = 1;
		public float m_minAltitude = -1000f;
		public float m_maxAltitude = 1000f;
		public float m_minOceanDepth;
		public float m_maxOceanDepth;
		public bool m_spawnAtNight = true;
		public bool m_spawnAtDay = true;
		public bool m_inForest = true;
		public bool m_outsideForest = true;
		public string m_requiredGlobalKey = "";
		public List<string> m_requiredEnvironments = new List<string>();
	}
}

public class SpawnSystemList : MonoBehaviour
{
	public List<SpawnSystem.SpawnData> m_spawners = new List<SpawnSystem.SpawnData>();
}

public class Game : MonoBehaviour
{
	public static Game instance;

	public PlayerProfile m_playerProfile;

	private void Awake() => instance = this;

	public PlayerProfile GetPlayerProfile() => m_playerProfile;
}

public class PlayerProfile
{
	public long m_playerID;

	public long GetPlayerID() => m_playerID;
}

public class Localization
{
	private static Localization m_instance;

	private readonly Dictionary<string, string> m_translations = new Dictionary<string, string>();
	private string m_language = "English";

	public static Localization instance => m_instance ?? (m_instance = new Localization());

	public string GetSelectedLanguage() => m_language;

	public void SetLanguage(string language) => SetupLanguage(language);

	// The game loads its own words for the language here; the stand-in has none, mods add theirs.
	private bool SetupLanguage(string language)
	{
		m_language = language;
		m_translations.Clear();
		return true;
	}

	public void AddWord(string key, string text) => m_translations[key] = text;

	/// <summary>Each $word with a translation becomes it; others stay as they are.</summary>
	public string Localize(string text)
		=> Regex.Replace(text, @"\$(\w+)", match => m_translations.TryGetValue(match.Groups[1].Value, out string word) ? word : match.Value);
}

public static class ZInput
{
	public static bool GetButtonDown(string name) => Host.s_buttonsDown.Contains(name);
	public static bool GetButton(string name) => Host.s_buttonsHeld.Contains(name) || Host.s_buttonsDown.Contains(name);
}

public static class Menu
{
	// The stand-in has no menus to show.
	public static bool IsVisible() => false;
}

public class MessageHud
{
	public enum MessageType
	{
		TopLeft = 1,
		Center = 2,
	}
}

public static class Utils
{
	public static string GetPrefabName(string name)
	{
		int bracket = name.IndexOf('(');
		return (bracket >= 0 ? name.Substring(0, bracket) : name).Trim();
	}
}
