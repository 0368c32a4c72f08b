// Replacement for the ServerSync library (not served by a registry), written from OdinMounts' calls:
// the plug-in's version rule and its synced config entries.
using System.Collections.Generic;
using System.Linq;
using BepInEx.Configuration;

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
		public readonly string Name;
		public string DisplayName;
		public string CurrentVersion;
		public string MinimumRequiredVersion;
		public bool ModRequired;

		private readonly List<OwnConfigEntryBase> entries = new();
		private OwnConfigEntryBase lockingEntry;

		public ConfigSync(string name) => Name = name;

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
	}
}
