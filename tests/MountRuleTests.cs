/*
 * Checks the rules Tameable.Interact applies to spawned mounts. The owning player is accepted,
 * while another player, or any player on an unowned mount, is refused with a message. A mount
 * spawned untamed has its saddle hidden.
 */
using UnityEngine;
using Xunit;

namespace OdinMounts.Tests
{
	public class MountRuleTests
	{
		[Fact]
		public void OnlyTheOwnerCommandsAMountWhichWakesTamedWithItsSaddle()
		{
			Player owner = Loaded.LocalPlayer();
			// A second player with its own ID, distinct from the local owner's.
			Player other = GameHost.SpawnPlayer(2002L, "Bjorn", Vector3.zero);
			Tameable mount = GameHost.SpawnMount("OM_UndeadHorse_Fire", owner, Vector3.zero).GetComponent<Tameable>();

			Assert.True(mount.m_saddle.gameObject.activeSelf);
			Assert.True(mount.Interact(owner, false, false));
			Assert.False(mount.Interact(other, false, false));
			Assert.Equal("You do not own this mount.", other.m_lastMessage);
		}

		[Fact]
		public void AnUnownedMountAndANonPlayerAreRefusedAndAnUntamedMountHidesItsSaddle()
		{
			Player player = Loaded.LocalPlayer();
			Tameable unowned = GameHost.SpawnMount("OM_UndeadHorse_Ice", null, Vector3.zero).GetComponent<Tameable>();
			Humanoid creature = GameHost.SpawnMount("OM_CreatureToxic", player, Vector3.zero, tamed: false);

			Assert.False(unowned.Interact(player, false, false));
			Assert.Equal("You do not own this mount.", player.m_lastMessage);
			Assert.False(creature.GetComponent<Tameable>().m_saddle.gameObject.activeSelf);
			// A Humanoid that is not a Player is refused, even on a mount the local player owns.
			Assert.False(GameHost.SpawnMount("OM_UndeadHorse_Rotten", player, Vector3.zero).GetComponent<Tameable>().Interact(creature, false, false));
		}
	}
}
