/*
 * Harmony postfix on Player.StopDoodadControl that clears the rider state set when control
 * started, auto-run included, so the other riding patches stop acting on the mount.
 */
using HarmonyLib;
using System.Reflection;

namespace OdinMounts
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[HarmonyPatch(typeof(Player), nameof(Player.StopDoodadControl))]
	public static class PlayerStopDoodadControlPatch
	{
		private static void Postfix()
		{
			PlayerStartDoodadControlPatch.RidingHumanoid = null;
			PlayerStartDoodadControlPatch.isFlyingMount = false;
			RideAndStrikePatch.s_autoRun = false;
		}
	}
}
