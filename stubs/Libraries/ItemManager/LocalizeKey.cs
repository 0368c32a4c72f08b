// Replacement for the localisation part of the ItemManager, PieceManager and CreatureManager source
// libraries (not served by a registry), written from OdinMounts' calls: a name or description in the
// game's languages. The words reach the game's Localization in the selected language, with English
// where a language has none, and again whenever the language changes.
using System.Collections.Generic;
using HarmonyLib;

namespace ItemManager
{
	public class LocalizeKey
	{
		private static readonly List<LocalizeKey> keys = new();
		private readonly Dictionary<string, string> texts = new();

		static LocalizeKey() => new Harmony(typeof(LocalizeKey).FullName).Patch(
			AccessTools.DeclaredMethod(typeof(Localization), "SetupLanguage"), postfix: new HarmonyMethod(typeof(LocalizeKey), nameof(AddWords)));

		public LocalizeKey(string key)
		{
			Key = key;
			keys.Add(this);
		}

		/// <summary>The word's key, without the leading $.</summary>
		public string Key { get; }

		public LocalizeKey English(string text) => Set("English", text);
		public LocalizeKey Chinese(string text) => Set("Chinese", text);
		public LocalizeKey Danish(string text) => Set("Danish", text);
		public LocalizeKey French(string text) => Set("French", text);
		public LocalizeKey German(string text) => Set("German", text);
		public LocalizeKey Icelandic(string text) => Set("Icelandic", text);
		public LocalizeKey Italian(string text) => Set("Italian", text);
		public LocalizeKey Norwegian(string text) => Set("Norwegian", text);
		public LocalizeKey Polish(string text) => Set("Polish", text);
		public LocalizeKey Portuguese_Brazilian(string text) => Set("Portuguese_Brazilian", text);
		public LocalizeKey Russian(string text) => Set("Russian", text);
		public LocalizeKey Spanish(string text) => Set("Spanish", text);
		public LocalizeKey Swedish(string text) => Set("Swedish", text);

		private LocalizeKey Set(string language, string text)
		{
			texts[language] = text;
			AddWord(Localization.instance.GetSelectedLanguage());
			return this;
		}

		private static void AddWords(string language)
		{
			foreach (LocalizeKey key in keys)
			{
				key.AddWord(language);
			}
		}

		private void AddWord(string language)
		{
			if (texts.TryGetValue(language, out string text) || texts.TryGetValue("English", out text))
			{
				Localization.instance.AddWord(Key, text);
			}
		}
	}
}
