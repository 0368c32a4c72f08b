/*
 * Harmony prefix on Sadle.ApplyControlls that turns sideways input into steering for the recorded
 * mount. Left and right input turn a stored yaw, and the mount is always pointed along that yaw.
 * Auto-run forces forward running. The original method then runs on the rewritten values.
 */
using HarmonyLib;
using System;
using System.Reflection;
using UnityEngine;

namespace OdinMounts
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[HarmonyPatch(typeof(Sadle), nameof(Sadle.ApplyControlls))]
	public static class Sadle_ApplyControlls_Movement_Patch
	{
		private static float turnSpeed = 80f;
		public static float currentYaw = 0f;
		private static bool Prefix(
			Sadle __instance,
			ref Vector3 moveDir,
			ref Vector3 lookDir,
			ref bool run,
			bool autoRun,
			ref bool block)
		{
			Humanoid mount = PlayerStartDoodadControlPatch.RidingHumanoid;
			if (mount == null || __instance.GetCharacter() != mount)
			{
				return true;
			}

			if (RideAndStrikePatch.s_autoRun)
			{
				run = true;
				moveDir.z = 1f;
			}

			if (__instance.m_monsterAI != null)
			{
				__instance.m_monsterAI.StopAllCoroutines();
			}
			float turnInput = moveDir.x;
			bool isTurning = Mathf.Abs(turnInput) > 0.01f;
			bool hasForwardMovement = Mathf.Abs(moveDir.z) > 0.01f;

			if (isTurning)
			{
				// Example: full right input of 1 at 80 degrees per second with a 0.02 s fixed step
				// adds 1.6 degrees, and Repeat wraps 361 to 1.
				currentYaw += turnInput * turnSpeed * Time.fixedDeltaTime;
				currentYaw = Mathf.Repeat(currentYaw, 360f);
			}

			float yawRad = currentYaw * Mathf.Deg2Rad;
			Vector3 desiredFacing = new Vector3(Mathf.Sin(yawRad), 0f, Mathf.Cos(yawRad));
			desiredFacing.Normalize();
			// With turn input but no forward input, block is set and forward becomes 0.6 before
			// the original method applies them.
			if (isTurning && !hasForwardMovement)
			{
				block = true;
				lookDir = desiredFacing;
				moveDir.z = 0.6f;
			}
			else
			{
				lookDir = desiredFacing;
			}
			// Sideways input is always cleared, so it only steers and never strafes.
			moveDir.x = 0f;

			return true;
		}
	}
}
