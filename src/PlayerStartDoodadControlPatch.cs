/*
 * Harmony prefix on Player.StartDoodadControl that refuses a ride on a mod mount (prefab name
 * starting with OM_) owned by someone else. When the ride is allowed, it records shared riding
 * state. RidingHumanoid, isFlyingMount and the yaw seed set here are read by the input, controls
 * and saddle movement patches, and PlayerStopDoodadControlPatch clears them.
 */
using HarmonyLib;
using System;
using System.Reflection;
using UnityEngine;

namespace OdinMounts
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[HarmonyPatch(typeof(Player), nameof(Player.StartDoodadControl))]
	public static class PlayerStartDoodadControlPatch
	{
		internal static bool s_autoRun = false;
		public static Humanoid RidingHumanoid;
		public static bool isFlyingMount;

		private static bool Prefix(Player __instance, IDoodadController shipControl)
		{
			if (shipControl == null) return true;

			Humanoid mount = shipControl.GetControlledComponent()?.transform?.GetComponentInParent<Humanoid>();
			// Controllers that do not belong to an OM_ creature pass through unchanged.
			if (mount == null || !Utils.GetPrefabName(mount.gameObject.name).StartsWith("OM_"))
			{
				return true;
			}

			ZNetView mountView = mount.GetComponent<ZNetView>();
			if (mountView == null || !mountView.IsValid())
			{
				return true;
			}

			string ownerName = mountView.GetZDO().GetString("mountOwnerName", "");
			long ownerID = mountView.GetZDO().GetLong("mountOwnerID", 0);
			long currentPlayerID = Game.instance.GetPlayerProfile().GetPlayerID();

			// An owner ID of 0 means unowned, so anyone may ride.
			if (ownerID != 0 && ownerID != currentPlayerID)
			{
				__instance.Message(MessageHud.MessageType.Center, "This mount belongs to " + ownerName);
				return false;
			}

			RidingHumanoid = mount;

			// Seeding the yaw from the mount's current heading stops steering from starting at
			// whatever angle was stored before.
			Sadle_ApplyControlls_Movement_Patch.currentYaw = mount.transform.eulerAngles.y;
			string prefabName = Utils.GetPrefabName(mount.gameObject.name);
			isFlyingMount = RideAndStrikePatch.FlyingMounts.Contains(prefabName);

			return true;
		}
	}
}
