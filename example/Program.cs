using System;
using System.Linq;
using HarmonyLib;
using UnityEngine;

// The start: the host's part, then one short scripted play through each job, a line a step.
Console.WriteLine("== Load: BepInEx loads the plug-in");
GameHost.LoadPlugin();
Console.WriteLine($"Force Server Config bound: {GameHost.Plugin.Config.Bind("General", "Force Server Config", false).Value}");
Console.WriteLine($"Harmony patches applied: {string.Join(", ", Harmony.GetAllPatchedMethods().Select(m => m.DeclaringType.Name + "." + m.Name))}");

Console.WriteLine("== Log filter");
Debug.Log("PlatformUserID: 76561198000000000 (dropped)");
Debug.Log("An ordinary message passes.");
Debug.Log(null);
