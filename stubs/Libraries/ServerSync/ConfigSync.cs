// Replacement for the ServerSync library (not served by a registry), written from OdinMounts' calls:
// the plug-in's version rule and its synced config entries. When a machine connects, a side whose
// plug-in version does not fit is refused, both ways. A client joined to a server whose locking entry
// is on takes the server's values for its synced entries, and gets its own back when it leaves.
using System;
using System.Collections.Generic;
using System.Linq;
using BepInEx.Configuration;
using HarmonyLib;

namespace ServerSync
{
	public abstract class OwnConfigEntryBase
	{
		public ConfigEntryBase BaseConfig;
		public bool SynchronizedConfig = true;
	}

	public class SyncedConfigEntry<T> : OwnConfigEntryBase
	{
		public SyncedConfigEntry(ConfigEntry<T> sourceConfig) => BaseConfig = sourceConfig;
	}

	public class ConfigSync
	{
		private static readonly List<ConfigSync> configSyncs = new();

		public readonly string Name;
		public string DisplayName;
		public string CurrentVersion;
		public string MinimumRequiredVersion;
		public bool ModRequired;

		private readonly List<OwnConfigEntryBase> entries = new();
		private readonly Dictionary<ConfigEntryBase, object> ownValues = new();
		private OwnConfigEntryBase lockingEntry;

		static ConfigSync()
		{
			var harmony = new Harmony(typeof(ConfigSync).FullName);
			harmony.Patch(AccessTools.DeclaredMethod(typeof(ZNet), nameof(ZNet.OnNewConnection)), prefix: new HarmonyMethod(typeof(ConfigSync), nameof(CheckConnection)));
			harmony.Patch(AccessTools.DeclaredMethod(typeof(ZNet), nameof(ZNet.Disconnect)), postfix: new HarmonyMethod(typeof(ConfigSync), nameof(RestoreOwnValues)));
		}

		public ConfigSync(string name)
		{
			Name = name;
			configSyncs.Add(this);
		}

		public SyncedConfigEntry<T> AddConfigEntry<T>(ConfigEntry<T> configEntry)
		{
			if (entries.FirstOrDefault(e => e.BaseConfig == configEntry) is not SyncedConfigEntry<T> synced)
			{
				entries.Add(synced = new SyncedConfigEntry<T>(configEntry));
			}
			return synced;
		}

		/// <summary>The entry whose value on the server decides whether its synced values replace a client's.</summary>
		public OwnConfigEntryBase AddLockingConfigEntry<T>(ConfigEntry<T> lockingConfig) => lockingEntry = AddConfigEntry(lockingConfig);

		// Harmony prefix: returning false keeps the connection from being made.
		private static bool CheckConnection(ZNet __instance, ZNetPeer peer)
		{
			string other = __instance.IsServer() ? "client" : "server";
			peer.m_refusal = configSyncs.Select(sync => sync.VersionRefusal(peer, other)).FirstOrDefault(refusal => refusal != null);
			if (peer.m_refusal != null)
			{
				return false;
			}
			foreach (ConfigSync sync in configSyncs.Where(_ => !__instance.IsServer()))
			{
				if (peer.m_mods.TryGetValue(sync.Name, out ZNetPeer.ModInfo server))
				{
					sync.TakeServerValues(server.m_configValues);
				}
			}
			return true;
		}

		private string VersionRefusal(ZNetPeer peer, string other)
		{
			if (!peer.m_mods.TryGetValue(Name, out ZNetPeer.ModInfo mod))
			{
				return ModRequired ? $"{DisplayName} {CurrentVersion} is required, but the {other} does not have it." : null;
			}
			if (new Version(mod.m_version) < new Version(MinimumRequiredVersion) || new Version(CurrentVersion) < new Version(mod.m_minimumRequiredVersion))
			{
				return $"{DisplayName}: this side runs {CurrentVersion} and needs {MinimumRequiredVersion} or newer; "
					+ $"the {other} runs {mod.m_version} and needs {mod.m_minimumRequiredVersion} or newer.";
			}
			return null;
		}

		private void TakeServerValues(Dictionary<string, string> serverValues)
		{
			if (lockingEntry == null || !serverValues.TryGetValue(Key(lockingEntry), out string locked) || !bool.TryParse(locked, out bool on) || !on)
			{
				return;
			}
			foreach (OwnConfigEntryBase entry in entries.Where(e => e.SynchronizedConfig))
			{
				if (serverValues.TryGetValue(Key(entry), out string value))
				{
					if (!ownValues.ContainsKey(entry.BaseConfig))
					{
						ownValues[entry.BaseConfig] = entry.BaseConfig.BoxedValue;
					}
					entry.BaseConfig.SetSerializedValue(value);
				}
			}
		}

		private static void RestoreOwnValues(ZNet __instance)
		{
			foreach (ConfigSync sync in configSyncs.Where(_ => !__instance.IsServer()))
			{
				foreach (KeyValuePair<ConfigEntryBase, object> own in sync.ownValues)
				{
					own.Key.BoxedValue = own.Value;
				}
				sync.ownValues.Clear();
			}
		}

		private static string Key(OwnConfigEntryBase entry) => $"{entry.BaseConfig.Definition.Section}.{entry.BaseConfig.Definition.Key}";
	}
}
