/*
 * Checks what the loaded plugin registers: prefabs, items, two recipes, names in two languages,
 * creature stats and feed, no spawners, and a collector piece built with the hammer.
 */
using System.Linq;
using Xunit;

namespace OdinMounts.Tests
{
	public class RegistrationTests
	{
		[Fact]
		public void TheAwakeGameHoldsThePrefabsItemsRecipesNamesCreaturesAndPiece()
		{
			// The value is discarded; only the loading behind Loaded.Plugin is wanted before the
			// lookups.
			_ = Loaded.Plugin;

			Assert.All(GameHost.Creatures.Concat(GameHost.Items).Append("VitalEssenceCollector").Append("OM_ElephantWar01_RAG"),
				name => Assert.NotNull(ZNetScene.instance.GetPrefab(name)));
			Assert.All(GameHost.Items, name => Assert.NotNull(ObjectDB.instance.GetItemPrefab(name)));
			Assert.Equal("piece_workbench 1: Stone 4/0, OM_LifeEssence 4/0, Coins 150/0 -> 1", Recipe("OM_Egg_ElephantWar01"));
			Assert.Equal("piece_workbench 1: RawMeat 4/0, DeerMeat 4/0, OM_LifeEssence 1/0 -> 10", Recipe("OdinMountsFeed"));
			// Neither saddles nor the life essence may have a recipe of their own.
			Assert.DoesNotContain(ObjectDB.instance.m_recipes, r => r.m_item.name.Contains("Saddle") || r.m_item.name == "OM_LifeEssence");

			ItemDrop egg = ObjectDB.instance.GetItemPrefab("OM_Egg_ElephantWar01").GetComponent<ItemDrop>();
			Humanoid elephant = ZNetScene.instance.GetPrefab("OM_ElephantWar01").GetComponent<Humanoid>();
			Localization.instance.SetLanguage("Portuguese_Brazilian");
			Assert.Equal("Ovo de elefante de guerra / Elefante de Guerra 1", egg.GetHoverName() + " / " + Localization.instance.Localize(elephant.m_name));
			// Switching back to English both checks the English names and leaves later tests in
			// English.
			Localization.instance.SetLanguage("English");
			Assert.Equal("War elephant egg / War Elephant 1", egg.GetHoverName() + " / " + Localization.instance.Localize(elephant.m_name));

			Assert.Equal(2500f, elephant.m_health);
			Assert.NotNull(elephant.GetComponent<Tameable>());
			Assert.Equal("OdinMountsFeed", Assert.Single(elephant.GetComponent<MonsterAI>().m_consumeItems).name);
			SpawnSystem spawning = UnityEngine.Object.FindObjectsOfType<SpawnSystem>().Single();
			// The world's only spawn system has one list with no spawners in it.
			Assert.Empty(Assert.Single(spawning.m_spawnLists).m_spawners);

			Piece collector = ZNetScene.instance.GetPrefab("VitalEssenceCollector").GetComponent<Piece>();
			Assert.Equal(Piece.PieceCategory.Crafting, collector.m_category);
			Assert.Equal("forge", collector.m_craftingStation.name);
			// Only resources with m_recover set are listed.
			Assert.Equal("Copper 10, Tin 4, Coal 10, SurtlingCore 2", string.Join(", ", collector.m_resources.Where(r => r.m_recover).Select(r => $"{r.m_resItem.name} {r.m_amount}")));
			Assert.Contains(collector.gameObject, ObjectDB.instance.GetItemPrefab("Hammer").GetComponent<ItemDrop>().m_itemData.m_shared.m_buildPieces.m_pieces);
		}

		/// <summary>
		/// Formats a recipe as "station level: item amount/perLevel, ... -&gt; output count", so
		/// OdinMountsFeed reads as ten per craft. Single throws unless exactly one recipe makes the
		/// item.
		/// </summary>
		private static string Recipe(string item)
		{
			Recipe recipe = ObjectDB.instance.m_recipes.Single(r => r.m_item.name == item);
			return $"{recipe.m_craftingStation.name} {recipe.m_minStationLevel}: "
				+ string.Join(", ", recipe.m_resources.Select(r => $"{r.m_resItem.name} {r.m_amount}/{r.m_amountPerLevel}")) + $" -> {recipe.m_amount}";
		}
	}
}
