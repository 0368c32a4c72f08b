/*
 * Harmony postfix on Tameable.Awake that activates the saddle object of a tamed creature whose
 * prefab name starts with OM_, if that object is inactive, so the saddle is shown whenever the
 * mount wakes.
 */
using HarmonyLib;
using System;
using System.Reflection;
using UnityEngine;

namespace OdinMounts
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[HarmonyPatch(typeof(Tameable), nameof(Tameable.Awake))]
	public static class Tameable_Awake_SaddleActivator_Patch
	{
		private static void Postfix(Tameable __instance)
		{
			if (__instance?.m_character != null &&
				Utils.GetPrefabName(__instance.gameObject.name).StartsWith("OM_") &&
				__instance.m_character.IsTamed())
			{
				if (__instance.m_saddle != null && !__instance.m_saddle.gameObject.activeSelf)
				{
					__instance.m_saddle.gameObject.SetActive(true);
				}
			}
		}
	}
}
