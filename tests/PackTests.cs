/*
 * Tests the Container carried as a child of each mount. Only the mount's owner may open it. On
 * death, its items move into a pile spawned at the mount's position, and the pile's ZDO records
 * the owner. The last test covers deaths that move nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace OdinMounts.Tests
{
	public class PackTests
	{
		/// <summary>
		/// Counts piles by the "(Clone)" suffix Unity gives instantiated objects, so tests compare
		/// counts taken before and after.
		/// </summary>
		private static int Piles(string name) => Object.FindObjectsOfType<Container>().Count(c => c.name == name + "(Clone)");

		/// <summary>
		/// Fills the mount's child pack with that many Stone when stone is positive; zero returns
		/// the pack as found.
		/// </summary>
		private static Container Pack(Humanoid mount, int stone)
		{
			Container pack = mount.GetComponentInChildren<Container>();
			if (stone > 0)
			{
				pack.GetInventory().AddItem(ObjectDB.instance.GetItemPrefab("Stone"), stone);
			}
			return pack;
		}

		[Fact]
		public void DeathMovesThePackIntoAPileOnlyTheOwnerOpens()
		{
			Player owner = Loaded.LocalPlayer();
			Player other = GameHost.SpawnPlayer(2002L, "Bjorn", Vector3.zero);
			Humanoid mount = GameHost.SpawnMount("OM_ElephantWar02", owner, new Vector3(5f, 0f, 5f));
			Container pack = Pack(mount, 20);
			pack.GetInventory().AddItem(ObjectDB.instance.GetItemPrefab("Coins"), 100);

			mount.OnDeath();

			Container pile = GameObject.Find("ElephantCrate(Clone)").GetComponent<Container>();
			Assert.Equal(new Vector3(5f, 0f, 5f), pile.transform.position);
			Assert.Equal("Stone 20, Coins 100", string.Join(", ", pile.GetInventory().GetAllItems().Select(i => $"{i.m_dropPrefab.name} {i.m_stack}")));
			Assert.Equal(0, pack.GetInventory().NrOfItems());
			// The owner's player ID is copied onto the pile's own ZDO under mountCrateOwnerID.
			Assert.Equal(owner.GetPlayerID(), pile.GetComponent<ZNetView>().GetZDO().GetLong("mountCrateOwnerID"));
			Assert.False(pile.Interact(other, false, false));
			Assert.Equal("You do not own this content.", other.m_lastMessage);
			Assert.True(pile.Interact(owner, false, false));
		}

		[Fact]
		public void OnlyTheOwnerOpensAPackAndUntaggedContainersOpenForAnyone()
		{
			Player owner = Loaded.LocalPlayer();
			Player other = GameHost.SpawnPlayer(2002L, "Bjorn", Vector3.zero);
			Container pack = Pack(GameHost.SpawnMount("OM_CreatureIce", owner, Vector3.zero), 0);
			Container unownedPack = Pack(GameHost.SpawnMount("OM_CreatureFire", null, Vector3.zero), 0);
			Container plain = Object.Instantiate(ZNetScene.instance.GetPrefab("CreatureBags"), Vector3.zero, Quaternion.identity).GetComponent<Container>();

			Assert.True(pack.Interact(owner, false, false));
			Assert.False(pack.Interact(other, false, false));
			Assert.Equal("You do not own this mount.", other.m_lastMessage);
			// The mount itself, a Humanoid but not a Player, is refused.
			Assert.False(pack.Interact(pack.GetComponentInParent<Humanoid>(), false, false));
			Assert.False(unownedPack.Interact(owner, false, false));
			// A container not on a mount carries no owner and opens for any player, though still
			// not for a non-player.
			Assert.True(plain.Interact(other, false, false));
			Assert.False(plain.Interact(pack.GetComponentInParent<Humanoid>(), false, false));
		}

		[Fact]
		public void AnEmptyPackOrAMountOwnedByAnotherMachineDropsNothingAndAPileWithoutAContainerLosesNothing()
		{
			Player owner = Loaded.LocalPlayer();
			int piles = Piles("HorseBags");
			GameHost.SpawnMount("OM_UndeadHorse_Ice", owner, Vector3.zero).OnDeath();
			Humanoid elsewhere = GameHost.SpawnMount("OM_UndeadHorse_Toxic", owner, Vector3.zero);
			Container pack = Pack(elsewhere, 5);
			// Giving the ZDO to session 99 leaves this machine a non-owner, so its OnDeath must
			// leave the one stack of five stones in place.
			elsewhere.GetComponent<ZNetView>().GetZDO().SetOwner(99L);

			elsewhere.OnDeath();

			Assert.Equal(piles, Piles("HorseBags"));
			Assert.Equal(1, pack.GetInventory().NrOfItems());

			Humanoid noPile = GameHost.SpawnMount("OM_CreatureFire", owner, Vector3.zero);
			Container kept = Pack(noPile, 5);
			// A destroyed-loot prefab without a Container gives the items nowhere to go, so the
			// pack keeps them.
			kept.m_destroyedLootPrefab = new GameObject("NoContainer");
			noPile.OnDeath();
			Assert.Equal(1, kept.GetInventory().NrOfItems());
		}
	}
}
