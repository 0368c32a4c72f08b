/*
 * Checks the plug-in's config file on the loaded game. A saved file holds the locked General entry
 * and a section for the ice undead-horse egg, with no section for OM_LifeEssence. Editing that
 * egg's costs on disk rewrites its recipe. A malformed file logs two errors and keeps the earlier
 * value.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace OdinMounts.Tests
{
	public class ConfigTests
	{
		[Fact]
		public void AnEggsCostsEditedOnDiskReachItsRecipe()
		{
			// The watcher must outlive a collection.
			_ = Loaded.Plugin;
			Host.Advance(0f);
			GC.Collect();
			GC.WaitForPendingFinalizers();
			Loaded.Plugin.Config.Save();
			string saved = File.ReadAllText(GameHost.ConfigFile);
			Assert.Contains("[General]", saved);
			Assert.Contains("## Force Server Config [Synced with Server]\nForce Server Config = true", saved.Replace("\r", ""));
			Assert.Contains("[OM_Egg_UndeadHorse_Ice]", saved);
			Assert.DoesNotContain("[OM_LifeEssence]", saved);

			GameHost.EditConfig("OM_Egg_UndeadHorse_Ice", "Crafting Costs", "Stone:1:0,Coins:7:2");

			Recipe recipe = ObjectDB.instance.m_recipes.Single(r => r.m_item.name == "OM_Egg_UndeadHorse_Ice");
			// The edit reaches the recipe only after the file is read again, so the test waits for
			// the two new requirements.
			Assert.True(GameHost.WaitFor(() => recipe.m_resources.Length == 2));
			// Each cost reads as name:amount:amount per level, so Coins:7:2 gives amount 7 and 2
			// per level.
			Assert.Equal("Stone 1/0, Coins 7/2", string.Join(", ", recipe.m_resources.Select(r => $"{r.m_resItem.name} {r.m_amount}/{r.m_amountPerLevel}")));
		}

		[Fact]
		public void AMalformedFileLogsTwoErrorsAndKeepsTheValues()
		{
			Loaded.Plugin.Config.Save();
			string log = Loaded.Console(output =>
			{
				File.WriteAllText(GameHost.ConfigFile, "[General]\nForce Server Config = false\nnot a setting\n");
				GameHost.WaitFor(() => output().Contains("Please check"));
			});

			Assert.Contains("There was an issue loading your quaririx.OdinMounts.cfg", log);
			Assert.Contains("Please check your config entries for spelling and format!", log);
			// Bind returns the entry already bound, so true shows that the file's false was not
			// taken.
			Assert.True(Loaded.Plugin.Config.Bind("General", "Force Server Config", false).Value);
			Loaded.Plugin.Config.Save();
		}
	}
}
