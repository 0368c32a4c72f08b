/*
 * Harmony prefix on Player.SetControls that, while riding a recorded mount, suppresses the rider's
 * attacks. It turns a jump press into a jump by the mount, which happens only while the mount is
 * on the ground or flying.
 */
using HarmonyLib;
using System.Reflection;
using UnityEngine;

namespace OdinMounts
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[HarmonyPatch(typeof(Player), nameof(Player.SetControls))]
	public static class Player_SetControls_ActionRedirect_Patch
	{
		private static void Prefix(
			Player __instance,
			ref bool jump,
			ref bool attack,
			ref bool secondaryAttack)
		{
			if (__instance.IsRiding() && PlayerStartDoodadControlPatch.RidingHumanoid != null)
			{
				attack = false;
				secondaryAttack = false;
				if (jump)
				{
					Humanoid mount = PlayerStartDoodadControlPatch.RidingHumanoid;
					if (mount.IsOnGround() || mount.IsFlying())
					{
						mount.Jump(false);
					}
				}
				// Jump is always cleared, so the rider never jumps on its own.
				jump = false;
			}
		}
	}
}
