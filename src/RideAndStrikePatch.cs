/*
 * Holds the auto-run flag shared by the input, movement and stop patches, and the prefab names
 * that PlayerStartDoodadControlPatch treats as flying mounts.
 */
using HarmonyLib;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;

namespace OdinMounts
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[HarmonyPatch]
	public static class RideAndStrikePatch
	{
		internal static bool s_autoRun = false;
        public static readonly HashSet<string> FlyingMounts = new HashSet<string>
		{
			"OM_DragonFire",
            "OM_CreatureFire",
		};
	}
}
