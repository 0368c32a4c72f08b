// The host's part around the plug-in: what BepInEx does to load it, what the missing art would carry,
// the game's own content and the game waking. The tests reuse it.
using System.IO;
using BepInEx;
using OdinMounts;
using UnityEngine;

public static class GameHost
{
	public static OdinMountsPlugin Plugin { get; private set; }

	/// <summary>
	/// BepInEx's part: a fresh config folder under the working folder, a manager object given the
	/// plug-in, whose Awake runs as it is added.
	/// </summary>
	public static OdinMountsPlugin LoadPlugin()
	{
		if (Directory.Exists(Paths.ConfigPath))
		{
			Directory.Delete(Paths.ConfigPath, true);
		}
		Directory.CreateDirectory(Paths.ConfigPath);
		var manager = new GameObject("BepInEx_Manager");
		Host.Wake(manager);
		return Plugin = manager.AddComponent<OdinMountsPlugin>();
	}
}
