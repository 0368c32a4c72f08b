using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OdinMounts.Tests
{
	/// <summary>
	/// The real plug-in, loaded once for all tests by the example's host part, with the art, the
	/// game's content and the game awake.
	/// </summary>
	public static class Loaded
	{
		static Loaded()
		{
			GameHost.LoadPlugin();
			GameHost.BuildContent();
			GameHost.WakeGame();
		}

		public static OdinMountsPlugin Plugin => GameHost.Plugin;

		/// <summary>A new player, whom this machine plays as.</summary>
		public static Player LocalPlayer(long id = 1001L, string name = "Ragnar")
		{
			_ = Plugin;
			Player player = GameHost.SpawnPlayer(id, name, UnityEngine.Vector3.zero);
			GameHost.PlayAs(player);
			return player;
		}

		/// <summary>What the action writes to the console; the action may read what is written so far.</summary>
		public static string Console(Action<Func<string>> action)
		{
			TextWriter previous = System.Console.Out;
			var output = new StringWriter();
			System.Console.SetOut(output);
			try
			{
				action(output.ToString);
			}
			finally
			{
				System.Console.SetOut(previous);
			}
			return output.ToString();
		}
	}
}
