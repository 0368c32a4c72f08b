/*
 * Drives riding through simulated input: mounting by the saddle, yaw turning, auto-run, attacks
 * with the mount's default items, jumps and flight. It also covers the static state in
 * PlayerStartDoodadControlPatch and Sadle_ApplyControlls_Movement_Patch. Because that state is
 * static, each test ends with StopDoodadControl so the next one starts with no ridden humanoid.
 */
using UnityEngine;
using Xunit;

namespace OdinMounts.Tests
{
	public class RidingTests
	{
		/// <summary>The local player, then their mount spawned after them (so the rider's frame comes first), ridden.</summary>
		private static Humanoid Ride(string creature, out Player rider)
		{
			rider = Loaded.LocalPlayer();
			Humanoid mount = GameHost.SpawnMount(creature, rider, Vector3.zero);
			mount.GetComponent<Tameable>().m_saddle.Interact(rider, false, false);
			return mount;
		}

		[Fact]
		public void TheOwnerRidesAndTurnsTheMountByYawWithoutStrafing()
		{
			Humanoid mount = Ride("OM_ElephantWar02", out Player rider);
			Assert.True(rider.IsRiding());

			// One second of Right turns the mount about 80 degrees, checked within 78 to 82 to
			// allow for frame timing. Movement stays on the forward axis, with no sideways x.
			Host.HoldButton("Right", true);
			Host.Advance(1f);
			Host.HoldButton("Right", false);

			Assert.InRange(mount.transform.eulerAngles.y, 78f, 82f);
			Assert.Equal(0f, mount.m_moveDir.x);
			Assert.Equal(0.6f, mount.m_moveDir.z);
			Assert.True(mount.m_blocking);
			rider.StopDoodadControl();
		}

		[Fact]
		public void MountingFollowsOwnershipAndMarksOnlyFlyingMounts()
		{
			Player owner = Loaded.LocalPlayer();
			Humanoid elephant = GameHost.SpawnMount("OM_ElephantWar03", owner, Vector3.zero);
			elephant.transform.rotation = Quaternion.Euler(0f, 30f, 0f);
			// The local player becomes a second ID, so the elephant's saddle refuses them and
			// names its owner.
			Player other = Loaded.LocalPlayer(2002L, "Bjorn");

			elephant.GetComponent<Tameable>().m_saddle.Interact(other, false, false);
			Assert.False(other.IsRiding());
			Assert.Equal("This mount belongs to Ragnar", other.m_lastMessage);

			// Unlike Tameable.Interact, the saddle of an unowned mount lets any player ride.
			GameHost.SpawnMount("OM_CreatureFire", null, Vector3.zero).GetComponent<Tameable>().m_saddle.Interact(other, false, false);
			Assert.True(other.IsRiding());
			Assert.True(PlayerStartDoodadControlPatch.isFlyingMount);
			other.StopDoodadControl();

			GameHost.PlayAs(owner);
			elephant.GetComponent<Tameable>().m_saddle.Interact(owner, false, false);
			Assert.Same(elephant, PlayerStartDoodadControlPatch.RidingHumanoid);
			Assert.False(PlayerStartDoodadControlPatch.isFlyingMount);
			// Yaw starts from the mount's current rotation, the 30 degrees set above.
			Assert.Equal(30f, Sadle_ApplyControlls_Movement_Patch.currentYaw);
			owner.StopDoodadControl();

			// A bare Humanoid with a Sadle and no Tameable: riding starts, but RidingHumanoid
			// stays null.
			var lox = new GameObject("Lox");
			lox.AddComponent<ZNetView>();
			lox.AddComponent<Humanoid>();
			var saddle = new GameObject("Saddle");
			saddle.transform.SetParent(lox.transform);
			saddle.AddComponent<Sadle>();
			Host.Wake(lox);
			saddle.GetComponent<Sadle>().Interact(owner, false, false);
			Assert.True(owner.IsRiding());
			Assert.Null(PlayerStartDoodadControlPatch.RidingHumanoid);
			owner.StopDoodadControl();
		}

		[Fact]
		public void QAutoRunsForwardEndsItAndAttacksUseTheMountsItems()
		{
			Humanoid mount = Ride("OM_UndeadHorse_Toxic", out Player rider);

			// Q starts auto-run at full forward with running on; a press of Forward ends it.
			Host.PressKey(KeyCode.Q);
			Host.Advance(0.04f);
			Assert.Equal(1f, mount.m_moveDir.z);
			Assert.True(mount.m_run);
			Host.PressButton("Forward");
			Host.Advance(0.04f);
			Assert.Equal(0f, mount.m_moveDir.z);

			Host.PressButton("SecondaryAttack");
			Host.Advance(0f);
			// Attacks are routed to the mount: each button equips one of its default items, and
			// the rider never enters an attack.
			Assert.Same(mount.m_defaultItems[1].GetComponent<ItemDrop>().m_itemData, mount.m_rightItem);
			Assert.False(rider.InAttack());
			Host.PressButton("Attack");
			Host.Advance(0f);
			Assert.Same(mount.m_defaultItems[0].GetComponent<ItemDrop>().m_itemData, mount.m_rightItem);

			// No third item on this mount, and none while an attack runs.
			Host.PressKey(KeyCode.V);
			Host.Advance(0f);
			mount.StartAttack(null, false);
			Host.PressButton("SecondaryAttack");
			Host.Advance(0f);
			Assert.Same(mount.m_defaultItems[0].GetComponent<ItemDrop>().m_itemData, mount.m_rightItem);
			rider.StopDoodadControl();
		}

		[Fact]
		public void FTogglesFlightCrouchSinksAndJumpsPassToTheMountOnlyOnGroundOrInFlight()
		{
			Humanoid mount = Ride("OM_CreatureFire", out Player rider);

			Host.PressButton("Jump");
			Host.Advance(0f);
			// The first press jumps the mount and the direct Jump makes two. The second press,
			// made during that jump, adds nothing, and the rider's count stays zero.
			mount.Jump();
			Host.PressButton("Jump");
			Host.Advance(0f);
			Assert.Equal(2, mount.m_jumps);
			Assert.Equal(0, rider.m_jumps);

			Host.PressKey(KeyCode.F);
			Host.HoldButton("Crouch", true);
			Host.Advance(0f);
			Host.HoldButton("Crouch", false);
			Assert.True(mount.IsFlying());
			Assert.Equal("Flight Mode: ON", rider.m_lastMessage);
			// In flight, Crouch sets crouching, and a Jump press both counts as a third jump and
			// clears crouching.
			Assert.True(mount.m_crouching);
			Host.PressButton("Jump");
			Host.Advance(0f);
			Assert.Equal(3, mount.m_jumps);
			Assert.False(mount.m_crouching);

			Host.PressKey(KeyCode.F);
			Host.Advance(0f);
			Assert.False(mount.IsFlying());
			Assert.Equal("Flight Mode: OFF", rider.m_lastMessage);
			rider.StopDoodadControl();
		}

		[Fact]
		public void DismountingClearsTheMountFlightAndAutoRun()
		{
			Humanoid mount = Ride("OM_CreatureFire", out Player rider);
			Host.PressKey(KeyCode.Q);
			Host.Advance(0f);

			rider.StopDoodadControl();
			Assert.Null(PlayerStartDoodadControlPatch.RidingHumanoid);
			Assert.False(PlayerStartDoodadControlPatch.isFlyingMount);

			// Remounting shows auto-run did not survive the dismount: forward movement is zero.
			mount.GetComponent<Tameable>().m_saddle.Interact(rider, false, false);
			Host.Advance(0f);
			Assert.Equal(0f, mount.m_moveDir.z);
			rider.StopDoodadControl();
		}
	}
}
