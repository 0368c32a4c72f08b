/*
 * Checks what loading the plug-in does. The Force Server Config entry is bound as true, and each
 * listed game method carries a Harmony patch under the plug-in's id. The plug-in's filter on
 * Debug.Log drops only the messages that contain PlatformUserID.
 */
using System.Linq;
using System.Reflection;
using HarmonyLib;
using UnityEngine;
using Xunit;

namespace OdinMounts.Tests
{
	public class LoadTests
	{
		[Fact]
		public void AwakeBindsTheLockAndPatchesTheGame()
		{
			OdinMountsPlugin plugin = Loaded.Plugin;

			Assert.True(plugin.Config.Bind("General", "Force Server Config", false).Value);
			MethodBase[] targets =
			{
				AccessTools.Method(typeof(Container), nameof(Container.Interact)),
				AccessTools.Method(typeof(Player), nameof(Player.StartDoodadControl)),
				AccessTools.Method(typeof(Player), nameof(Player.StopDoodadControl)),
				AccessTools.Method(typeof(Player), nameof(Player.SetControls)),
				AccessTools.DeclaredMethod(typeof(Player), "Update"),
				AccessTools.Method(typeof(Sadle), nameof(Sadle.ApplyControlls)),
				AccessTools.Method(typeof(Tameable), nameof(Tameable.Awake)),
				AccessTools.Method(typeof(Tameable), nameof(Tameable.Interact)),
				AccessTools.Method(typeof(Debug), nameof(Debug.Log), new[] { typeof(object) }),
			};
			foreach (MethodBase target in targets)
			{
				// Owners holds the Harmony id of every patcher of the method, so the plug-in's id
				// must be among them.
				Assert.Contains("quaririx.OdinMounts", Harmony.GetPatchInfo(target).Owners);
			}
		}

		[Fact]
		public void TheLogDropsOnlyPlatformUserIdMessages()
		{
			_ = Loaded.Plugin;

			string output = Loaded.Console(_ =>
			{
				Debug.Log("user PlatformUserID 12345");
				Debug.Log("kept");
				Debug.Log(null);
			});

			// A null message has no text to match, so it is logged as Null and kept.
			Assert.Equal("kept\nNull\n", output.Replace("\r", ""));
		}
	}
}
