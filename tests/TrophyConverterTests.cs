/*
 * Tests the collector that turns trophies into life essence. Trophies enter by its switch or an
 * RPC, and three fill a run. A run starts on a later tick, consumes three and drops one essence
 * when done. The queue count lives in the converter's ZDO, and only the ZDO's owner queues, starts
 * and finishes runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace OdinMounts.Tests
{
	public class TrophyConverterTests
	{
		/// <summary>A collector placed in the world, past its first tick.</summary>
		private static TrophyConverter Place(out Switch addTrophy)
		{
			TrophyConverter converter = Object.Instantiate(ZNetScene.instance.GetPrefab("VitalEssenceCollector"), new Vector3(0f, 0f, 30f), Quaternion.identity)
				.GetComponent<TrophyConverter>();
			addTrophy = converter.m_addTrophySwitches[0];
			Host.Advance(2f);
			return converter;
		}

		private static int Queued(TrophyConverter converter) => converter.GetComponent<ZNetView>().GetZDO().GetInt("queued".GetStableHashCode());

		/// <summary>
		/// Essences are counted by clone name and compared against an earlier count, since other
		/// tests may leave some.
		/// </summary>
		private static int Essences() => Object.FindObjectsOfType<ItemDrop>().Count(item => item.name == "OM_LifeEssence(Clone)");

		private static void Give(Player player, string trophy, int amount) => player.GetInventory().AddItem(ObjectDB.instance.GetItemPrefab(trophy), amount);

		[Fact]
		public void TrophiesGoInARunConsumesThemAndEssenceComesOut()
		{
			Player player = Loaded.LocalPlayer();
			TrophyConverter converter = Place(out Switch addTrophy);
			Give(player, "TrophyDeer", 3);
			Assert.Equal("Life Essence Collector (0/3)\n[<color=yellow><b>$KEY_Use</b></color>] Add Trophy", addTrophy.GetHoverText());

			Assert.All(Enumerable.Range(0, 3), _ => Assert.True(addTrophy.Interact(player, false, false)));
			Assert.Null(player.GetInventory().GetItem("$item_trophydeer"));
			Assert.StartsWith("Life Essence Collector (3/3)", addTrophy.GetHoverText());
			// Two seconds later the run has begun: the queue reads zero and the hover text shows
			// time left. Twelve more seconds finish it.
			Host.Advance(2f);
			Assert.Equal(0, Queued(converter));
			Assert.Contains("(Processing...)\n<color=yellow>Time remaining: 00:", addTrophy.GetHoverText());
			int essences = Essences();
			Host.Advance(12f);

			Assert.Equal(essences + 1, Essences());
			// The essence appears one unit above and one unit forward of the collector at (0, 0,
			// 30).
			Assert.Equal(new Vector3(0f, 1f, 31f), GameObject.Find("OM_LifeEssence(Clone)").transform.position);
			IHasHoverMenuExtended menu = converter;
			Assert.True(menu.TryGetItems(player, addTrophy, out List<string> trophies));
			Assert.Equal(new[] { "$item_trophyboar", "$item_trophydeer" }, trophies);
			Assert.False(menu.CanUseItems(player, addTrophy));
		}

		[Fact]
		public void TheSwitchRefusesMissingWrongExtraTrophiesAndARunningConverter()
		{
			Player player = Loaded.LocalPlayer();
			TrophyConverter converter = Place(out Switch addTrophy);

			Assert.False(addTrophy.Interact(player, false, false));
			Assert.Equal("You don't have any compatible trophies.", player.m_lastMessage);
			Give(player, "TrophyNeck", 1);
			// A neck trophy is not accepted: UseItem fails with the wont-work message and the
			// trophy stays in the inventory.
			Assert.False(addTrophy.UseItem(player, player.GetInventory().GetItem("$item_trophyneck")));
			Assert.Equal("$msg_wontwork", player.m_lastMessage);
			Assert.NotNull(player.GetInventory().GetItem("$item_trophyneck"));

			Give(player, "TrophyBoar", 5);
			Assert.True(addTrophy.UseItem(player, player.GetInventory().GetItem("$item_trophyboar")));
			addTrophy.Interact(player, false, false);
			addTrophy.Interact(player, false, false);
			Assert.False(addTrophy.Interact(player, false, false));
			Assert.Equal("Maximum number of trophies reached. The process will begin shortly.", player.m_lastMessage);
			Host.Advance(2f);
			Assert.False(addTrophy.Interact(player, false, false));
			Assert.Equal("The converter is already running.", player.m_lastMessage);
			// UseItem and two Interacts took three of the five boar trophies; the two refused
			// calls took none.
			Assert.Equal(2, player.GetInventory().GetItem("$item_trophyboar").m_stack);
		}

		[Fact]
		public void OnlyTheOwnerQueuesAndRunsAndExtraTrophiesStayForTheNextRun()
		{
			TrophyConverter converter = Place(out _);
			ZNetView view = converter.GetComponent<ZNetView>();
			view.GetZDO().SetOwner(99L);
			view.InvokeRPC("RPC_AddTrophy", "TrophyBoar");
			Assert.Equal(0, Queued(converter));

			view.GetZDO().SetOwner(ZDOMan.GetSessionID());
			// The neck trophy is ignored, so five are queued. The run takes the first three, Boar
			// Deer Boar, leaving Deer then Boar with Deer in item0.
			foreach (string trophy in new[] { "TrophyBoar", "TrophyDeer", "TrophyBoar", "TrophyDeer", "TrophyBoar", "TrophyNeck" })
			{
				view.InvokeRPC("RPC_AddTrophy", trophy);
			}
			Assert.Equal(5, Queued(converter));
			Host.Advance(2f);
			Assert.Equal(2, Queued(converter));
			Assert.Equal("TrophyDeer", view.GetZDO().GetString("item0".GetStableHashCode()));

			int essences = Essences();
			// While another session owns the ZDO the run does not finish, so no essence drops.
			// Once ownership returns the run finishes, and the added deer makes three queued,
			// which the next run takes, leaving zero.
			view.GetZDO().SetOwner(99L);
			Host.Advance(14f);
			Assert.Equal(essences, Essences());
			view.GetZDO().SetOwner(ZDOMan.GetSessionID());
			view.InvokeRPC("RPC_AddTrophy", "TrophyDeer");
			Host.Advance(4f);
			Assert.Equal(essences + 1, Essences());
			Assert.Equal(0, Queued(converter));
		}
	}
}
