/*
 * Checks how the plug-in's crafted eggs grow as game time is advanced. A dropped egg begins
 * growing after about two seconds. It then hatches into a tamed mount at the egg's quality, owned
 * by and following its crafter. Growth stops for a stack or for an egg that another machine owns.
 * An egg that is already growing keeps its start time.
 */
using UnityEngine;
using Xunit;

namespace OdinMounts.Tests
{
	public class EggTests
	{
		[Fact]
		public void ADroppedEggHatchesIntoItsCraftersTamedMountAtItsQuality()
		{
			Player crafter = Loaded.LocalPlayer();
			ItemDrop egg = GameHost.DropCrafted(crafter, "OM_Egg_CreatureIce", 3);
			OdinMounts_EggGrow grow = egg.GetComponent<OdinMounts_EggGrow>();
			Assert.Equal("Ice Creature Egg", grow.GetHoverText());

			// Growth has not begun at the drop. After 2.1 seconds the egg's ZDO holds a start time
			// above zero, and the growing object is shown.
			Host.Advance(2.1f);
			Assert.True(egg.GetComponent<ZNetView>().GetZDO().GetFloat("growStart") > 0f);
			Assert.True(grow.m_growingObject.activeSelf);
			Host.Advance(4f);

			Assert.False(egg.GetComponent<ZNetView>().IsValid());
			Humanoid mount = GameObject.Find("OM_CreatureIce(Clone)").GetComponent<Humanoid>();
			ZDO zdo = mount.GetComponent<ZNetView>().GetZDO();
			Assert.Equal(egg.transform.position, mount.transform.position);
			Assert.True(mount.IsTamed());
			Assert.Equal(3, mount.m_level);
			Assert.Equal(crafter.GetPlayerID(), zdo.GetLong("mountOwnerID"));
			Assert.Equal(crafter.GetPlayerName(), zdo.GetString("mountOwnerName"));
			Assert.Same(crafter.gameObject, mount.GetComponent<MonsterAI>().GetFollowTarget());
			Assert.Equal(crafter.GetPlayerName(), zdo.GetString(ZDOVars.s_follow));
			Assert.NotNull(GameObject.Find("vfx_spawn_mount_odinmouns(Clone)"));
		}

		[Fact]
		public void OnlyASingleEggOnItsOwnersMachineGrowsAndAStackRestartsTheTimer()
		{
			Player crafter = Loaded.LocalPlayer();
			ItemDrop egg = GameHost.DropCrafted(crafter, "OM_Egg_CreatureToxic", 1);
			ZDO zdo = egg.GetComponent<ZNetView>().GetZDO();
			Host.Advance(2.1f);
			Assert.True(zdo.GetFloat("growStart") > 0f);

			// A stack of two must stop growth. The stored start goes back to zero and the growing
			// object is hidden.
			egg.m_itemData.m_stack = 2;
			Host.Advance(10f);
			Assert.Equal(0f, zdo.GetFloat("growStart"));
			Assert.False(egg.GetComponent<OdinMounts_EggGrow>().m_growingObject.activeSelf);

			egg.m_itemData.m_stack = 1;
			// Owner 99 is another session, so this machine must not start the timer for a single
			// egg it does not own.
			zdo.SetOwner(99L);
			Host.Advance(10f);
			Assert.Equal(0f, zdo.GetFloat("growStart"));

			float started = (float)ZNet.instance.GetTimeSeconds();
			zdo.Set("growStart", started);
			zdo.SetOwner(ZDOMan.GetSessionID());
			Host.Advance(2.1f);
			// When this machine takes back an egg whose start is already set, that time is kept
			// and not restarted.
			Assert.Equal(started, zdo.GetFloat("growStart"));
		}
	}
}
