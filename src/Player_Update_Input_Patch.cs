/*
 * Harmony postfix on Player.Update that reads riding keys for the local player while they control
 * a Sadle. Q toggles auto-run and Forward cancels it. On flying mounts, F switches between
 * take-off and landing, and while flying the Crouch button is passed to the mount as crouch. The
 * attack buttons and V fire the mount's default items 0, 1 and 2 when it is not already attacking.
 */
using HarmonyLib;
using System.Reflection;
using UnityEngine;

namespace OdinMounts
{
	[HarmonyPatch(typeof(Player), "Update")]
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public static class Player_Update_Input_Patch
	{
		private static void Postfix(Player __instance)
		{
			Humanoid mount = PlayerStartDoodadControlPatch.RidingHumanoid;

			if (mount == null || __instance != Player.m_localPlayer || Menu.IsVisible() || !__instance.TakeInput())
				return;
			if (!(__instance.GetDoodadController() is Sadle))
				return;

			if (Input.GetKeyDown(KeyCode.Q))
			{
				RideAndStrikePatch.s_autoRun = !RideAndStrikePatch.s_autoRun;
			}
			if (ZInput.GetButtonDown("Forward"))
			{
				RideAndStrikePatch.s_autoRun = false;
			}

			if (PlayerStartDoodadControlPatch.isFlyingMount)
			{
				if (Input.GetKeyDown(KeyCode.F))
				{
					if (mount.IsFlying())
					{
						mount.Land();
						__instance.Message(MessageHud.MessageType.Center, "Flight Mode: OFF");
					}
					else
					{
						mount.TakeOff();
                        __instance.Message(MessageHud.MessageType.Center, "Flight Mode: ON");
					}
				}
				if (mount.IsFlying())
				{
					if (ZInput.GetButton("Crouch"))
					{
						mount.SetCrouch(true);
					}
					else
					{
						mount.SetCrouch(false);
					}
				}
			}
			if (!mount.InAttack())
			{
				if (ZInput.GetButtonDown("Attack"))
				{
					ProcessMountAttack(mount, 0);
				}
				if (ZInput.GetButtonDown("SecondaryAttack"))
				{
					ProcessMountAttack(mount, 1);
				}
				if (Input.GetKeyDown(KeyCode.V))
				{
					ProcessMountAttack(mount, 2);
				}
			}
		}
		private static void ProcessMountAttack(Humanoid mount, int weaponIndex)
		{
			// An index past the array or an empty slot does nothing, so with two default items, V
			// is ignored. Otherwise the chosen item becomes the mount's right-hand item before the
			// attack starts.
			if (mount.m_defaultItems.Length > weaponIndex &&
				mount.m_defaultItems[weaponIndex] != null)
			{
				mount.m_rightItem = mount.m_defaultItems[weaponIndex].GetComponent<ItemDrop>().m_itemData;
				mount.StartAttack(null, false);
			}
		}
	}
}
