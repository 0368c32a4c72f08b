// Stand-in for BepInEx's configuration (BepInEx.Configuration): entries bound to a real file, which Save
// writes and Reload reads back, throwing on a malformed file. Only the members OdinMounts and its
// library replacements call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;

namespace BepInEx.Configuration
{
	/// <summary>
	/// Empty in this stub, so acceptable values never limit an entry, whereas BepInEx clamps a
	/// value set on an entry to its acceptable values.
	/// </summary>
	public abstract class AcceptableValueBase
	{
	}

	public class ConfigDescription
	{
		public ConfigDescription(string description, AcceptableValueBase acceptableValues = null, params object[] tags)
		{
			Description = description;
			AcceptableValues = acceptableValues;
			Tags = tags;
		}

		public string Description { get; }
		public AcceptableValueBase AcceptableValues { get; }
		public object[] Tags { get; }
	}

	public class ConfigDefinition
	{
		public ConfigDefinition(string section, string key)
		{
			Section = section;
			Key = key;
		}

		public string Section { get; }
		public string Key { get; }
	}

	public abstract class ConfigEntryBase
	{
		protected ConfigEntryBase(ConfigDefinition definition, Type settingType, ConfigDescription description)
		{
			Definition = definition;
			SettingType = settingType;
			Description = description;
		}

		public ConfigDefinition Definition { get; }
		public Type SettingType { get; }
		public ConfigDescription Description { get; }
		public abstract object BoxedValue { get; set; }

		public string GetSerializedValue()
			=> BoxedValue is bool flag ? (flag ? "true" : "false") : TypeDescriptor.GetConverter(SettingType).ConvertToInvariantString(BoxedValue);

		public void SetSerializedValue(string value) => BoxedValue = Parse(value);

		internal object Parse(string value) => TypeDescriptor.GetConverter(SettingType).ConvertFromInvariantString(value);
	}

	public sealed class ConfigEntry<T> : ConfigEntryBase
	{
		private T m_value;

		internal ConfigEntry(ConfigDefinition definition, T defaultValue, ConfigDescription description)
			: base(definition, typeof(T), description)
		{
			m_value = defaultValue;
		}

		public event EventHandler SettingChanged;

		public T Value
		{
			get => m_value;
			// Setting a value here only raises SettingChanged. In BepInEx, SaveOnConfigSet is on
			// by default and each change also writes the file; here the file is written only by
			// Save.
			set
			{
				if (Equals(m_value, value))
				{
					return;
				}
				m_value = value;
				SettingChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public override object BoxedValue
		{
			get => Value;
			set => Value = (T)value;
		}
	}

	public class ConfigFile
	{
		private readonly Dictionary<(string, string), ConfigEntryBase> m_entries = new Dictionary<(string, string), ConfigEntryBase>();
		// Values read from the file for entries not bound yet.
		private readonly Dictionary<(string, string), string> m_unbound = new Dictionary<(string, string), string>();

		public ConfigFile(string configPath, bool saveOnInit)
		{
			ConfigFilePath = configPath;
			if (File.Exists(configPath))
			{
				Reload();
			}
			if (saveOnInit)
			{
				Save();
			}
		}

		public string ConfigFilePath { get; }

		public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, ConfigDescription configDescription = null)
		{
			if (m_entries.TryGetValue((section, key), out ConfigEntryBase bound))
			{
				return (ConfigEntry<T>)bound;
			}
			var entry = new ConfigEntry<T>(new ConfigDefinition(section, key), defaultValue, configDescription);
			if (m_unbound.TryGetValue((section, key), out string value))
			{
				m_unbound.Remove((section, key));
				entry.SetSerializedValue(value);
			}
			m_entries[(section, key)] = entry;
			return entry;
		}

		public void Save()
		{
			var text = new StringBuilder();
			foreach (IGrouping<string, ConfigEntryBase> section in m_entries.Values.GroupBy(e => e.Definition.Section))
			{
				text.AppendLine($"[{section.Key}]").AppendLine();
				foreach (ConfigEntryBase entry in section)
				{
					if (!string.IsNullOrEmpty(entry.Description?.Description))
					{
						text.AppendLine("## " + entry.Description.Description);
					}
					text.AppendLine($"{entry.Definition.Key} = {entry.GetSerializedValue()}").AppendLine();
				}
			}
			Directory.CreateDirectory(Path.GetDirectoryName(ConfigFilePath));
			File.WriteAllText(ConfigFilePath, text.ToString());
		}

		/// <summary>
		/// Reads every value from the file; a line that is not a section, a comment or key = value,
		/// or a value of the wrong type, throws before any entry changes.
		/// </summary>
		public void Reload()
		{
			var read = new Dictionary<(string, string), string>();
			string section = "";
			foreach (string rawLine in File.ReadAllLines(ConfigFilePath))
			{
				string line = rawLine.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					section = line.Substring(1, line.Length - 2).Trim();
					continue;
				}
				int equals = line.IndexOf('=');
				// A line with no '=' throws here, whereas BepInEx's Reload skips such lines.
				if (equals <= 0)
				{
					throw new InvalidDataException($"{ConfigFilePath}: \"{line}\" is not a section, a comment or key = value");
				}
				read[(section, line.Substring(0, equals).Trim())] = line.Substring(equals + 1).Trim();
			}
			var parsed = read.Where(r => m_entries.ContainsKey(r.Key)).Select(r => (m_entries[r.Key], m_entries[r.Key].Parse(r.Value))).ToList();
			foreach ((ConfigEntryBase entry, object value) in parsed)
			{
				entry.BoxedValue = value;
			}
			foreach (KeyValuePair<(string, string), string> value in read.Where(r => !m_entries.ContainsKey(r.Key)))
			{
				m_unbound[value.Key] = value.Value;
			}
		}
	}
}
