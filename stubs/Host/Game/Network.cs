// Stand-in for the game's networked objects (ZNetView, ZDO), its clock and connections (ZNet, ZNetPeer)
// and its prefab registry (ZNetScene). One machine and no network: a ZDO stores what is set and
// returns it, an RPC runs here as it would on the owner, and a peer is a plain object carrying what
// the other machine announces. Only the members OdinMounts and its library replacements call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ZNetView : MonoBehaviour
{
	// Set by the game when it loads an object from the world's saved ZDO; the next view to wake takes it.
	public static ZDO m_initZDO;

	private readonly Dictionary<string, Delegate> m_functions = new Dictionary<string, Delegate>();
	private ZDO m_zdo;

	private void Awake()
	{
		m_zdo = m_initZDO ?? new ZDO();
		m_initZDO = null;
		m_zdo.SetPrefab(Utils.GetPrefabName(gameObject.name).GetStableHashCode());
	}

	public ZDO GetZDO() => m_zdo;
	public bool IsValid() => m_zdo != null;
	public bool IsOwner() => IsValid() && m_zdo.IsOwner();

	public void Destroy()
	{
		m_zdo = null;
		UnityEngine.Object.Destroy(gameObject);
	}

	public void Register<T>(string name, Action<long, T> f) => m_functions[name] = f;

	public void InvokeRPC(string method, params object[] parameters)
	{
		if (m_functions.TryGetValue(method, out Delegate function))
		{
			function.DynamicInvoke(new object[] { ZDOMan.GetSessionID() }.Concat(parameters).ToArray());
		}
	}
}

public class ZDO
{
	private readonly Dictionary<int, object> m_values = new Dictionary<int, object>();
	private int m_prefab;
	private long m_owner = ZDOMan.GetSessionID();

	public int GetPrefab() => m_prefab;
	public void SetPrefab(int prefab) => m_prefab = prefab;
	public bool IsOwner() => m_owner == ZDOMan.GetSessionID();
	public void SetOwner(long uid) => m_owner = uid;

	public float GetFloat(string name, float defaultValue = 0f) => Get(name.GetStableHashCode(), defaultValue);
	public long GetLong(string name, long defaultValue = 0L) => Get(name.GetStableHashCode(), defaultValue);
	public long GetLong(int hash, long defaultValue = 0L) => Get(hash, defaultValue);
	public int GetInt(int hash, int defaultValue = 0) => Get(hash, defaultValue);
	public bool GetBool(string name, bool defaultValue = false) => Get(name.GetStableHashCode(), defaultValue);
	public bool GetBool(int hash, bool defaultValue = false) => Get(hash, defaultValue);
	public string GetString(string name, string defaultValue = "") => Get(name.GetStableHashCode(), defaultValue);
	public string GetString(int hash, string defaultValue = "") => Get(hash, defaultValue);

	public void Set(string name, float value) => m_values[name.GetStableHashCode()] = value;
	public void Set(string name, long value) => m_values[name.GetStableHashCode()] = value;
	public void Set(string name, bool value) => m_values[name.GetStableHashCode()] = value;
	public void Set(string name, string value) => m_values[name.GetStableHashCode()] = value;
	public void Set(int hash, long value) => m_values[hash] = value;
	public void Set(int hash, bool value) => m_values[hash] = value;
	public void Set(int hash, string value) => m_values[hash] = value;
	public void Set(int hash, int value, bool okForNotOwner = false) => m_values[hash] = value;

	private T Get<T>(int hash, T defaultValue) => m_values.TryGetValue(hash, out object value) && value is T typed ? typed : defaultValue;
}

public class ZDOMan
{
	public static ZDOMan instance = new ZDOMan();

	// The stand-in keeps no sectors of the world.
	public List<ZDO>[] m_objectsBySector = new List<ZDO>[0];

	private const long c_sessionID = 1L;

	public static long GetSessionID() => c_sessionID;
}

public static class ZDOVars
{
	public static readonly int s_follow = "follow".GetStableHashCode();
}

public static class StringExtensionMethods
{
	public static int GetStableHashCode(this string str)
	{
		unchecked
		{
			int hash = 5381;
			foreach (char c in str)
			{
				hash = (hash * 33) ^ c;
			}
			return hash;
		}
	}
}

public class ZNet : MonoBehaviour
{
	public static ZNet instance;

	public bool m_isServer;
	internal double m_netTime;

	private readonly List<ZNetPeer> m_peers = new List<ZNetPeer>();

	private void Awake() => instance = this;

	public double GetTimeSeconds() => m_netTime;
	public DateTime GetTime() => new DateTime((long)(m_netTime * TimeSpan.TicksPerSecond));
	public bool IsServer() => m_isServer;
	public List<ZNetPeer> GetPeers() => m_peers;

	/// <summary>Another machine has connected and announced itself.</summary>
	public void OnNewConnection(ZNetPeer peer) => m_peers.Add(peer);

	public void Disconnect(ZNetPeer peer) => m_peers.Remove(peer);
}

/// <summary>
/// A connection to another machine. The game's server and network are not rebuilt: the peer carries
/// what the other side announces when it connects.
/// </summary>
public class ZNetPeer
{
	// By plug-in GUID: what the other side runs.
	public readonly Dictionary<string, ModInfo> m_mods = new Dictionary<string, ModInfo>();
	// Why this side refused the connection, if it did.
	public string m_refusal;

	public class ModInfo
	{
		public string m_version;
		public string m_minimumRequiredVersion;
		// From a server: its synced config values, by "Section.Key".
		public readonly Dictionary<string, string> m_configValues = new Dictionary<string, string>();
	}
}

public class ZNetScene : MonoBehaviour
{
	public static ZNetScene instance;

	public List<GameObject> m_prefabs = new List<GameObject>();

	private readonly Dictionary<int, GameObject> m_namedPrefabs = new Dictionary<int, GameObject>();

	private void Awake()
	{
		instance = this;
		foreach (GameObject prefab in m_prefabs)
		{
			m_namedPrefabs[prefab.name.GetStableHashCode()] = prefab;
		}
	}

	public GameObject GetPrefab(string name) => m_namedPrefabs.TryGetValue(name.GetStableHashCode(), out GameObject prefab) ? prefab : null;
}
