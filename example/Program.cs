/*
 * Runs the plug-in through one scripted session and prints each result to the console. It loads
 * the plug-in, builds and wakes the game through GameHost, then exercises the config file, server
 * sync, egg hatching, mount commands, riding, the mount pack, the trophy converter and quitting,
 * in that order. Each stage depends on state the earlier ones leave behind, such as the two
 * players, the hatched elephant and the local player, so the stages can't be reordered or run
 * alone. Time is moved on by Host.Advance and GameHost.WaitFor.
 */
using System;
using System.IO;
using System.Linq;
using HarmonyLib;
using OdinMounts;
using UnityEngine;

// The start: the host's part, then one short scripted play through each feature, a line a step.
Console.WriteLine("== Load: BepInEx loads the plug-in");
// LoadPlugin deletes and recreates the config folder, so every run starts with no saved values and
// the plug-in binds its defaults.
GameHost.LoadPlugin();
// Bind hands back the entry already bound under this section and key, so this line reads the
// plug-in's own value rather than creating a new one.
Console.WriteLine($"Force Server Config bound: {GameHost.Plugin.Config.Bind("General", "Force Server Config", false).Value}");
Console.WriteLine($"Harmony patches applied: {string.Join(", ", Harmony.GetAllPatchedMethods().Select(m => m.DeclaringType.Name + "." + m.Name))}");

Console.WriteLine("== Log filter");
// Three inputs for the plug-in's log filter: a message whose text marks it as one to drop, an
// ordinary message, and a null message.
Debug.Log("PlatformUserID: 76561198000000000 (dropped)");
Debug.Log("An ordinary message passes.");
Debug.Log(null);

Console.WriteLine("== Registration: the art, the game's content, the game wakes");
// BuildContent must come after LoadPlugin, because Asset takes the single loaded asset bundle and
// Single throws if there is none. It must also come before WakeGame, which copies the lists
// BuildContent fills into ZNetScene and ObjectDB.
GameHost.BuildContent();
GameHost.WakeGame();
Console.WriteLine($"Prefabs in ZNetScene: {ZNetScene.instance.m_prefabs.Count}; items in ObjectDB: {ObjectDB.instance.m_items.Count}");
Console.WriteLine($"OM_Egg_ElephantWar01 recipe: {Recipe("OM_Egg_ElephantWar01")}");
Console.WriteLine($"OdinMountsFeed recipe: {Recipe("OdinMountsFeed")}");
ItemDrop egg = ObjectDB.instance.GetItemPrefab("OM_Egg_ElephantWar01").GetComponent<ItemDrop>();
Humanoid elephant = ZNetScene.instance.GetPrefab("OM_ElephantWar01").GetComponent<Humanoid>();
foreach (string language in new[] { "English", "Portuguese_Brazilian" })
{
	Localization.instance.SetLanguage(language);
	Console.WriteLine($"{language}: egg \"{egg.GetHoverName()}\", creature \"{Localization.instance.Localize(elephant.m_name)}\"");
}
// Switching back to English keeps later hover texts and messages in one language.
Localization.instance.SetLanguage("English");
Console.WriteLine($"OM_ElephantWar01: health {elephant.m_health}, tameable {elephant.GetComponent<Tameable>() != null}, "
	+ $"eats {string.Join(", ", elephant.GetComponent<MonsterAI>().m_consumeItems.Select(i => i.name))}, "
	+ $"in the spawn lists {UnityEngine.Object.FindObjectsOfType<SpawnSystem>().Single().m_spawnLists.Sum(l => l.m_spawners.Count)} times");
Piece collector = ZNetScene.instance.GetPrefab("VitalEssenceCollector").GetComponent<Piece>();
Console.WriteLine($"{Localization.instance.Localize(collector.m_name)}: {collector.m_category} at {collector.m_craftingStation.m_name}, costs "
	+ string.Join(", ", collector.m_resources.Select(r => $"{r.m_resItem.name} {r.m_amount}{(r.m_recover ? " (recovered)" : "")}"))
	+ $", in the hammer's menu: {ObjectDB.instance.GetItemPrefab("Hammer").GetComponent<ItemDrop>().m_itemData.m_shared.m_buildPieces.m_pieces.Contains(collector.gameObject)}");

Console.WriteLine("== Config: saved, an egg's costs edited on disk, the watcher reloads them");
GameHost.Plugin.Config.Save();
// Save writes each entry as "key = value", so counting lines that contain " = " counts the
// entries.
Console.WriteLine($"{GameHost.ConfigFile}: {File.ReadLines(GameHost.ConfigFile).Count(line => line.Contains(" = "))} entries, "
	+ File.ReadLines(GameHost.ConfigFile).First(line => line.StartsWith("Force Server Config")));
// EditConfig needs the section header in the file. Without it, IndexOf gives -1 and FindIndex
// throws. A missing key gives -1, and writing to lines[-1] throws.
GameHost.EditConfig("OM_Egg_CreatureFire", "Crafting Costs", "Stone:1:0,Coins:25:0");
// The result is ignored here: if the reload hasn't arrived within 200 polls of 25 ms (five
// seconds), the next line prints the old recipe.
GameHost.WaitFor(() => Recipe("OM_Egg_CreatureFire").Contains("Coins 25"));
Console.WriteLine($"OM_Egg_CreatureFire recipe now: {Recipe("OM_Egg_CreatureFire")}");

Console.WriteLine("== Server sync: this client joins servers");
BepInEx.Configuration.ConfigEntry<bool> forceServerConfig = GameHost.Plugin.Config.Bind("General", "Force Server Config", false);
// Starting from false makes any change a server forces visible in the printout.
forceServerConfig.Value = false;
foreach (ZNetPeer server in new[] { GameHost.Peer("0.1.2", "true"), GameHost.Peer("0.1.3", "true") })
{
	ZNet.instance.OnNewConnection(server);
	Console.WriteLine($"Server at {server.m_mods["quaririx.OdinMounts"].m_version}, lock on: "
		+ (ZNet.instance.GetPeers().Contains(server) ? $"joined; own Force Server Config false, now {forceServerConfig.Value}" : $"refused: {server.m_refusal}"));
	// Disconnecting before the next server means each join starts again from this client's own
	// value.
	ZNet.instance.Disconnect(server);
}
Console.WriteLine($"Left: Force Server Config back to {forceServerConfig.Value}");
forceServerConfig.Value = true;

Console.WriteLine("== Egg: Ragnar crafts a quality 2 war elephant egg and drops it");
Player ragnar = GameHost.SpawnPlayer(1001, "Ragnar", new Vector3(10f, 0f, 10f));
Player bjorn = GameHost.SpawnPlayer(2002, "Bjorn", new Vector3(14f, 0f, 10f));
// Player.Update reads input only on Player.m_localPlayer, so whoever acts on a saddle must be made
// the local player first.
GameHost.PlayAs(ragnar);
// DropCrafted puts the egg 2 units ahead of Ragnar along z, at (10, 0, 12).
ItemDrop droppedEgg = GameHost.DropCrafted(ragnar, "OM_Egg_ElephantWar01", 2);
Console.WriteLine($"Hover: \"{droppedEgg.GetComponent<OdinMounts_EggGrow>().GetHoverText()}\"");
Host.Advance(2.5f);
Console.WriteLine($"Growing: {droppedEgg.GetComponent<OdinMounts_EggGrow>().m_growingObject.activeSelf}, growStart {droppedEgg.GetComponent<ZNetView>().GetZDO().GetFloat("growStart"):0.00}");
Host.Advance(5f);
// Instantiate appends "(Clone)" to the name. If nothing hatched by 7.5 s in total, Find returns
// null and GetComponent throws.
Humanoid warElephant = GameObject.Find("OM_ElephantWar01(Clone)").GetComponent<Humanoid>();
ZDO elephantZdo = warElephant.GetComponent<ZNetView>().GetZDO();
Console.WriteLine($"Hatched {warElephant.name} at {warElephant.transform.position}: tamed {warElephant.IsTamed()}, level {warElephant.m_level}, "
	+ $"owner {elephantZdo.GetString("mountOwnerName")} ({elephantZdo.GetLong("mountOwnerID")}), follows {warElephant.GetComponent<MonsterAI>().GetFollowTarget()?.name} "
	+ $"({elephantZdo.GetString(ZDOVars.s_follow)}); egg gone {!droppedEgg.GetComponent<ZNetView>().IsValid()}, effect {GameObject.Find("vfx_spawn_mount_odinmouns(Clone)") != null}");

Console.WriteLine("== Mount rules: Ragnar's elephant");
Tameable elephantTaming = warElephant.GetComponent<Tameable>();
Console.WriteLine($"Bjorn commands it: {elephantTaming.Interact(bjorn, false, false)} (\"{bjorn.m_lastMessage}\"); "
	+ $"Ragnar commands it: {elephantTaming.Interact(ragnar, false, false)}, now follows {warElephant.GetComponent<MonsterAI>().GetFollowTarget()?.name ?? "nobody"}");
// SpawnMount sets ZNetView.m_initZDO before instantiating, so the new creature starts with the
// saved tamed flag and owner.
Humanoid fireCreature = GameHost.SpawnMount("OM_CreatureFire", ragnar, new Vector3(20f, 0f, 10f));
// BuildContent left the saddle inactive, so activeSelf shows whether loading turned it on.
Console.WriteLine($"A world holding Ragnar's tamed fire creature loads: saddle shown {fireCreature.GetComponent<Tameable>().m_saddle.gameObject.activeSelf}");

Console.WriteLine("== Riding");
GameHost.PlayAs(bjorn);
elephantTaming.m_saddle.Interact(bjorn, false, false);
Console.WriteLine($"Bjorn mounts Ragnar's elephant: riding {bjorn.IsRiding()} (\"{bjorn.m_lastMessage}\")");
GameHost.PlayAs(ragnar);
elephantTaming.m_saddle.Interact(ragnar, false, false);
Console.WriteLine($"Ragnar mounts it: riding {ragnar.IsRiding()}, heading {warElephant.transform.eulerAngles.y:0}");
// While Right is held, Player.Update builds a move with x = 1 (Right minus Left). Because Ragnar
// is riding, SetControls passes that move to the saddle's ApplyControlls instead of his own
// m_moveDir.
Host.HoldButton("Right", true);
Host.Advance(1f);
Console.WriteLine($"Right held 1 s: heading {warElephant.transform.eulerAngles.y:0}, move {warElephant.m_moveDir}, block {warElephant.m_blocking}");
// Releasing Right first keeps it out of the move on later frames.
Host.HoldButton("Right", false);
Host.PressKey(KeyCode.Q);
Host.Advance(0.1f);
Console.WriteLine($"Q: auto-run, move {warElephant.m_moveDir}, run {warElephant.m_run}");
Host.PressButton("Forward");
Host.Advance(0.1f);
Console.WriteLine($"Forward ends it: move {warElephant.m_moveDir}");
Host.PressKey(KeyCode.V);
Host.Advance(0f);
// First throws unless one default item's ItemData is the elephant's m_rightItem.
Console.WriteLine($"V: the elephant attacks with {warElephant.m_defaultItems.First(item => item.GetComponent<ItemDrop>().m_itemData == warElephant.m_rightItem).name}");
// Player holds a single doodad controller, and dismounting here clears it before Ragnar mounts the
// fire creature.
ragnar.StopDoodadControl();
fireCreature.GetComponent<Tameable>().m_saddle.Interact(ragnar, false, false);
Host.PressKey(KeyCode.F);
Host.Advance(0f);
Console.WriteLine($"Ragnar rides the fire creature, F: \"{ragnar.m_lastMessage}\", flying {fireCreature.IsFlying()}");
ragnar.StopDoodadControl();
Console.WriteLine($"Dismounted: riding {ragnar.IsRiding()}");

Console.WriteLine("== Mount pack: Ragnar's elephant carries stone and coins, then dies");
// Only the Pack child carries a Container, so GetComponentInChildren finds the pack and not the
// creature root.
Container elephantPack = warElephant.GetComponentInChildren<Container>();
elephantPack.GetInventory().AddItem(ObjectDB.instance.GetItemPrefab("Stone"), 20);
elephantPack.GetInventory().AddItem(ObjectDB.instance.GetItemPrefab("Coins"), 100);
Console.WriteLine($"Bjorn opens the pack: {elephantPack.Interact(bjorn, false, false)} (\"{bjorn.m_lastMessage}\"); Ragnar opens it: {elephantPack.Interact(ragnar, false, false)}");
// OnDeath calls the m_onDeath listeners before destroying the view, so anything they do happens
// while the elephant still exists. BuildContent gave elephants ElephantCrate as their loot prefab.
warElephant.OnDeath();
Container lootPile = GameObject.Find("ElephantCrate(Clone)").GetComponent<Container>();
Console.WriteLine($"Loot pile at {lootPile.transform.position}: {string.Join(", ", lootPile.GetInventory().GetAllItems().Select(item => $"{item.m_dropPrefab.name} {item.m_stack}"))}; "
	+ $"pack left with {elephantPack.GetInventory().NrOfItems()} items");
Console.WriteLine($"Bjorn opens the pile: {lootPile.Interact(bjorn, false, false)} (\"{bjorn.m_lastMessage}\"); Ragnar opens it: {lootPile.Interact(ragnar, false, false)}");

Console.WriteLine("== Trophy converter: Ragnar builds a Life Essence Collector and feeds it trophies");
TrophyConverter converter = UnityEngine.Object.Instantiate(ZNetScene.instance.GetPrefab("VitalEssenceCollector"), new Vector3(0f, 0f, 20f), Quaternion.identity).GetComponent<TrophyConverter>();
Switch addTrophy = converter.m_addTrophySwitches[0];
Host.Advance(2f);
// BuildContent allows only Boar and Deer trophies, so a lone Neck trophy is the case meant to be
// refused.
ragnar.GetInventory().AddItem(ObjectDB.instance.GetItemPrefab("TrophyNeck"), 1);
Console.WriteLine($"Hover: \"{addTrophy.GetHoverText().Replace("\n", " ")}\"; with only a Neck trophy: {addTrophy.Interact(ragnar, false, false)} (\"{ragnar.m_lastMessage}\")");
ragnar.GetInventory().AddItem(ObjectDB.instance.GetItemPrefab("TrophyBoar"), 2);
ragnar.GetInventory().AddItem(ObjectDB.instance.GetItemPrefab("TrophyDeer"), 2);
// Three interactions match m_trophiesRequired = 3 and leave one of Ragnar's four allowed trophies
// in his inventory.
for (int i = 0; i < 3; i++)
{
	addTrophy.Interact(ragnar, false, false);
}
Console.WriteLine($"Three trophies in: \"{addTrophy.GetHoverText().Replace("\n", " ")}\"; Ragnar keeps "
	+ string.Join(", ", ragnar.GetInventory().GetAllItems().Select(item => $"{item.m_dropPrefab.name} {item.m_stack}")));
Host.Advance(2f);
Console.WriteLine($"The run starts: \"{addTrophy.GetHoverText().Replace("\n", " ")}\"");
// The conversion lasts 10 s, and 14 s pass here in total. The output point at local (0, 1, 1) on a
// collector at (0, 0, 20) with identity rotation sits at (0, 1, 21).
Host.Advance(12f);
GameObject essence = GameObject.Find("OM_LifeEssence(Clone)");
Console.WriteLine($"After its duration: {essence.name} at {essence.transform.position}; hover \"{addTrophy.GetHoverText().Replace("\n", " ")}\"");
IHasHoverMenuExtended menu = converter;
Console.WriteLine($"Hover menu: items {(menu.TryGetItems(ragnar, addTrophy, out System.Collections.Generic.List<string> trophies) ? string.Join(", ", trophies) : "none")}, item use {menu.CanUseItems(ragnar, addTrophy)}");

Console.WriteLine("== Quit: the plug-in's OnDestroy saves its config");
// Destroying the plug-in's object runs its OnDestroy, which writes the file that the next line
// reads.
UnityEngine.Object.Destroy(GameHost.Plugin.gameObject);
// Save writes the header and then a blank line before any entry. If the first entry has a
// description, the four lines are header, blank, description and key line, and three of them are
// printed.
Console.WriteLine(string.Join(" | ", File.ReadLines(GameHost.ConfigFile).Take(4).Where(line => line.Length > 0)));

static string Recipe(string item)
{
	// Single throws if the item has no recipe or more than one.
	Recipe recipe = ObjectDB.instance.m_recipes.Single(r => r.m_item.name == item);
	return $"{recipe.m_craftingStation.m_name} level {recipe.m_minStationLevel}: "
		+ string.Join(", ", recipe.m_resources.Select(r => $"{r.m_resItem.name} {r.m_amount} (+{r.m_amountPerLevel}/level)"))
		+ $", makes {recipe.m_amount}";
}
