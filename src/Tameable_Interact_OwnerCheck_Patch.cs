/*
 * Harmony prefix on Tameable.Interact that lets only the recorded owner of an OM_ creature
 * interact with it. A non-player user, a missing network object and an owner ID of 0 are all
 * refused; only the ownership failure shows a message. Other creatures pass to the game's method.
 */
using System;
using System.Reflection;
using HarmonyLib;
using UnityEngine;

namespace OdinMounts
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[HarmonyPatch(typeof(Tameable), nameof(Tameable.Interact))]
	public static class Tameable_Interact_OwnerCheck_Patch
	{
		private static bool Prefix(Tameable __instance, Humanoid user)
		{
			if (!__instance.gameObject.name.StartsWith("OM_"))
				return true;
			Player player = user as Player;
			if (player == null) return false;
			ZNetView zNetView = __instance.GetComponent<ZNetView>();

			if (zNetView == null || zNetView.GetZDO() == null)
			{
				return false;
			}

			long ownerId = zNetView.GetZDO().GetLong("mountOwnerID", 0);

			if (ownerId != 0 && ownerId == player.GetPlayerID())
			{
				return true;
			}
			else
			{
				user.Message(MessageHud.MessageType.Center, "You do not own this mount.");
				return false;
			}
		}
	}
}
