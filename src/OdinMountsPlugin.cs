/*
 * Registers ten tameable creatures, ten eggs, a feed, an essence item, three saddles, one build
 * piece and many effect and sound prefabs from the "mar_odinmounts" bundle, all inside Awake.
 * Creatures go through CreatureManager, items through ItemManager, the piece through PieceManager,
 * and loose prefabs through ItemManager.PrefabManager. Settings are bound through config<T>, which
 * also hands each entry to the static ConfigSync so a server can push its values to clients. When
 * registration is done, Awake starts a file watcher that reloads the config on disk changes, then
 * applies the Harmony patches, including the Debug.Log filter declared here.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using HarmonyLib;
using ItemManager;
using PieceManager;
using CreatureManager;
using UnityEngine;
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using ServerSync;
using LocationManager;
using CraftingTable = ItemManager.CraftingTable;
using MaterialReplacer = PieceManager.MaterialReplacer;

namespace OdinMounts
{
    /// <summary>
    /// This GUID literal must stay equal to ModGUID ("quaririx" + "." + "OdinMounts"). The Harmony
    /// instance, ConfigSync and the config file name are all built from ModGUID.
    /// </summary>
    [BepInPlugin("quaririx.OdinMounts", "OdinMounts", OdinMountsPlugin.ModVersion)]
    [SuppressMessage("SpellCheck.CSharp", "RCS1182")]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "StringLiteralTypo")]
    [SuppressMessage("ReSharper", "RedundantNameQualifier")]
    [SuppressMessage("ReSharper", "ConvertConditionalTernaryToNullCoalescing")]
    [SuppressMessage("ReSharper", "ConvertTernaryToNullCoalescing")]
    [SuppressMessage("ReSharper", "ConvertIfStatementToNullCoalescingAssignment")]
    [SuppressMessage("ReSharper", "ConvertIfStatementToReturnStatement")]
    [SuppressMessage("ReSharper", "ConvertIfStatementToConditionalTernaryExpression")]
    [SuppressMessage("ReSharper", "ArrangeObjectCreationWhenTypeEvident")]
    [SuppressMessage("ReSharper", "SpecifyACultureInStringConversionExplicitly")]
    [SuppressMessage("ReSharper", "ArrangeNamespaceBody")]
    [SuppressMessage("ReSharper", "UnusedType.Local")]
    [SuppressMessage("ReSharper", "UnusedMember.Local")]
    public class OdinMountsPlugin : BaseUnityPlugin
    {
        /// <summary>
        /// ModName names the log source and the ConfigSync display name, and it is part of ModGUID.
        /// The bundle name "mar_odinmounts" used by every registration below is a separate literal
        /// and does not follow this value.
        /// </summary>
        internal const string ModName = "OdinMounts";
        /// <summary>
        /// ModVersion appears in the BepInPlugin attribute and as both CurrentVersion and
        /// MinimumRequiredVersion of ConfigSync. Raising it therefore also raises the lowest
        /// version that a peer must run to be accepted.
        /// </summary>
        internal const string ModVersion = "0.1.3";
        internal const string Author = "quaririx";
        /// <summary>
        /// All three parts are const, so this is a compile-time constant that can also be used
        /// inside attribute arguments.
        /// </summary>
        private const string ModGUID = Author + "." + ModName;
        /// <summary>
        /// The result is "quaririx.OdinMounts.cfg" inside BepInEx's config folder. SetupWatcher
        /// watches this name, and ReadConfigValues checks that the full path exists.
        /// </summary>
        private static string ConfigFileName = ModGUID + ".cfg";

        /// <summary>
        /// Static field initializers run in declaration order, so ConfigFileName is already set
        /// when this path is built. If this field were moved above it, the concatenation would use
        /// null and the path would end in a bare separator. ReadConfigValues uses this full path
        /// only to check that the file exists before it reloads.
        /// </summary>
        private static string ConfigFileFullPath =
            BepInEx.Paths.ConfigPath + Path.DirectorySeparatorChar + ConfigFileName;

        /// <summary>
        /// A single static log source named after ModName. Because it is static, it exists before
        /// Awake runs. ReadConfigValues writes its debug and error lines here.
        /// </summary>
        public static readonly ManualLogSource OdinMountsLog =
            BepInEx.Logging.Logger.CreateLogSource(ModName);

        /// <summary>
        /// The Harmony instance uses ModGUID as its id. Nothing is patched until PatchAll runs at
        /// the end of Awake. Until then, Debug.Log output from the registration steps is not
        /// filtered by DebugLogPatch.
        /// </summary>
        private readonly Harmony _harmony = new(ModGUID);
        /// <summary>
        /// Shared by every config&lt;T&gt; call and by the locking entry in Awake. ModRequired is
        /// set and the minimum version equals the current one. ServerSync therefore treats a peer
        /// without this mod, or with an older version, as incompatible.
        /// </summary>
        private static readonly ConfigSync ConfigSync = new(ModGUID)
            { DisplayName = ModName, CurrentVersion = ModVersion, MinimumRequiredVersion = OdinMountsPlugin.ModVersion, ModRequired = true };

        /// <summary>
        /// Null until Awake binds it. In this class it is the only entry bound through
        /// config&lt;T&gt;. It is also given to ConfigSync as the lock, so ServerSync reads its
        /// value when deciding whether synced entries follow the server.
        /// </summary>
        private static ConfigEntry<bool>? _serverConfigLocked;

        // Held so the runtime does not collect the watcher, which would end the reloads.
        private FileSystemWatcher? _watcher;

        /// <summary>
        /// Unity calls Awake once when BepInEx creates the plugin component. The work runs top to
        /// bottom: the config entry and its lock first, then creature, item, piece and prefab
        /// registration, and last the watcher and PatchAll. An exception thrown anywhere in the
        /// middle skips every later registration, the watcher and the Harmony patches.
        /// </summary>
        public void Awake()
        {
            // HarmonyCore.Instance receives Init with ModName first. Ciano and Verde are then each
            // given one display string. These three calls read and write no field of this class.
            HarmonyLibs.HarmonyCore.Instance.Init(ModName);
            HarmonyLibs.HarmonyCore.Instance.Ciano("Quaririx Mods");
            HarmonyLibs.HarmonyCore.Instance.Verde("Download more mods at quaririx.example");
            
            // The default value is true. config<T> appends " [Synced with Server]", so the
            // description stored in the file reads "Force Server Config [Synced with Server]". The
            // entry is also registered with ConfigSync as an ordinary synced entry before the next
            // step makes it the lock.
            _serverConfigLocked = config("General", "Force Server Config", true, "Force Server Config");
            // The return value of AddLockingConfigEntry is discarded, because only the
            // registration matters here. ConfigSync now knows the entry twice: once as a synced
            // entry added inside config<T>, and once as the lock.
            _ = ConfigSync.AddLockingConfigEntry(_serverConfigLocked);

            // The name is the prefab name inside the "mar_odinmounts" bundle in the "assets"
            // folder, and it must match that asset. EnableSpawning(false) switches spawning off.
            // Biome, altitude 1 to 1000, ocean depth 0 to 0, weather, chance 15, interval 1000, a
            // group of exactly one and a maximum of one are configured but stay switched off. The
            // food string must equal the prefab name of the feed item registered further down.
            Creature? CreatureElephantWar01 =
                new Creature(GUID: "mar_odinmounts", name: "OM_ElephantWar01", folderName: "assets")
                    .ConfigureBiome(Heightmap.Biome.BlackForest)
                    .ConfigureSpawnArea(CreatureManager.SpawnArea.Everywhere)
                    .ConfigureRequiredAltitude(new Range(1f, 1000f))
                    .ConfigureRequiredOceanDepth(new Range(0, 0))
                    .ConfigureFoodItems("OdinMountsFeed")
                    .ConfigureForestSpawn(Forest.No)
                    .ConfigureRequiredWeather(Weather.BlackForestFog | Weather.Fog)
                    .ConfigureRequiredGlobalKey(GlobalKey.None)
                    .ConfigureSpawnChance(15)
                    .ConfigureGroupSize(new Range(1, 1))
                    .ConfigureSpawnInterval(1000)
                    .ConfigureSpawnTime(SpawnTime.Always)
                    .ConfigureMaximum(1)
                    .EnableSpawning(false)
                    .EnableStars(true, true)
                    .EnableTaming()
                    .ConfigureHealth(2500)
                    .ConfigureRegenAllHpTime(3600);

            // English and Brazilian Portuguese are the only display names set for this creature.
            // Other languages receive no text from this call.
            CreatureElephantWar01.Localize()
                .English("War Elephant 1")
                .Portuguese_Brazilian("Elefante de Guerra 1");
            
            // Registers "OM_ElephantWar01_RAG" from the same bundle with ItemManager's
            // PrefabManager, under its asset name. The effect of the call is the registration
            // itself.
            GameObject OM_ElephantWar01_RAG =
                    ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_ElephantWar01_RAG");
            // Hands the creature prefab's materials to MaterialReplacer with UseUnityShader. In
            // this method, only the three elephant prefabs and the collector piece are passed to
            // MaterialReplacer.
            MaterialReplacer.RegisterGameObjectForShaderSwap(CreatureElephantWar01.Prefab, MaterialReplacer.ShaderType.UseUnityShader);
            
            // Matches the ElephantWar01 chain value for value. Only the prefab name, its paired
            // "_RAG" prefab and the localized names differ. A tuning change meant for all
            // elephants must be made in all three blocks.
            Creature? CreatureElephantWar02 =
                new Creature(GUID: "mar_odinmounts", name: "OM_ElephantWar02", folderName: "assets")
                    .ConfigureBiome(Heightmap.Biome.BlackForest)
                    .ConfigureSpawnArea(CreatureManager.SpawnArea.Everywhere)
                    .ConfigureRequiredAltitude(new Range(1f, 1000f))
                    .ConfigureRequiredOceanDepth(new Range(0, 0))
                    .ConfigureFoodItems("OdinMountsFeed")
                    .ConfigureForestSpawn(Forest.No)
                    .ConfigureRequiredWeather(Weather.BlackForestFog | Weather.Fog)
                    .ConfigureRequiredGlobalKey(GlobalKey.None)
                    .ConfigureSpawnChance(15)
                    .ConfigureGroupSize(new Range(1, 1))
                    .ConfigureSpawnInterval(1000)
                    .ConfigureSpawnTime(SpawnTime.Always)
                    .ConfigureMaximum(1)
                    .EnableSpawning(false)
                    .EnableStars(true, true)
                    .EnableTaming()
                    .ConfigureHealth(2500)
                    .ConfigureRegenAllHpTime(3600);

            CreatureElephantWar02.Localize()
                .English("War Elephant 2")
                .Portuguese_Brazilian("Elefante de Guerra 2");
            
            // Each elephant's "_RAG" prefab is registered right after its creature block. The
            // seven creature and horse counterparts are registered together further down, without
            // the underscore before RAG.
            GameObject OM_ElephantWar02_RAG =
                    ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_ElephantWar02_RAG");
            MaterialReplacer.RegisterGameObjectForShaderSwap(CreatureElephantWar02.Prefab, MaterialReplacer.ShaderType.UseUnityShader);
            
            // The third elephant repeats the same settings: health 2500, regeneration setting
            // 3600, stars (true, true), and the BlackForestFog | Fog pair in one weather value.
            Creature? CreatureElephantWar03 =
                new Creature(GUID: "mar_odinmounts", name: "OM_ElephantWar03", folderName: "assets")
                    .ConfigureBiome(Heightmap.Biome.BlackForest)
                    .ConfigureSpawnArea(CreatureManager.SpawnArea.Everywhere)
                    .ConfigureRequiredAltitude(new Range(1f, 1000f))
                    .ConfigureRequiredOceanDepth(new Range(0, 0))
                    .ConfigureFoodItems("OdinMountsFeed")
                    .ConfigureForestSpawn(Forest.No)
                    .ConfigureRequiredWeather(Weather.BlackForestFog | Weather.Fog)
                    .ConfigureRequiredGlobalKey(GlobalKey.None)
                    .ConfigureSpawnChance(15)
                    .ConfigureGroupSize(new Range(1, 1))
                    .ConfigureSpawnInterval(1000)
                    .ConfigureSpawnTime(SpawnTime.Always)
                    .ConfigureMaximum(1)
                    .EnableSpawning(false)
                    .EnableStars(true, true)
                    .EnableTaming()
                    .ConfigureHealth(2500)
                    .ConfigureRegenAllHpTime(3600);

            CreatureElephantWar03.Localize()
                .English("War Elephant 3")
                .Portuguese_Brazilian("Elefante de Guerra 3");
            
            GameObject OM_ElephantWar03_RAG =
                    ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_ElephantWar03_RAG");
            // This is the last shader swap for creatures. None of the seven creatures that follow
            // is passed to MaterialReplacer.
            MaterialReplacer.RegisterGameObjectForShaderSwap(CreatureElephantWar03.Prefab, MaterialReplacer.ShaderType.UseUnityShader);
            
            ///////////////////////////////////////////////////////////////////////////////////
            
            Creature? CreatureFire =
                new Creature(GUID: "mar_odinmounts", name: "OM_CreatureFire", folderName: "assets")
                    .ConfigureBiome(Heightmap.Biome.BlackForest)
                    .ConfigureSpawnArea(CreatureManager.SpawnArea.Everywhere)
                    .ConfigureRequiredAltitude(new Range(1f, 1000f))
                    .ConfigureRequiredOceanDepth(new Range(0, 0))
                    .ConfigureFoodItems("OdinMountsFeed")
                    .ConfigureForestSpawn(Forest.Both)
                    .ConfigureRequiredGlobalKey(GlobalKey.None)
                    .ConfigureSpawnChance(20)
                    .ConfigureGroupSize(new Range(1, 1))
                    .ConfigureSpawnInterval(1000)
                    .ConfigureSpawnTime(SpawnTime.Day)
                    .ConfigureMaximum(1)
                    .EnableSpawning(false)
                    .EnableStars(true, false)
                    .EnableTaming()
                    .ConfigureHealth(800)
                    .ConfigureRegenAllHpTime(3600);

            // The fire chain above differs from the elephants in several ways. It has no weather
            // requirement. It uses Forest.Both, daytime spawning, chance 20 instead of 15, stars
            // (true, false), and 800 health instead of 2500. It keeps the same 3600 regeneration
            // setting and a maximum of one.
            CreatureFire.Localize()
                .English("Fire Creature")
                .Portuguese_Brazilian("Criatura de Fogo");

            // The ice creature matches the fire creature value for value, except for the Mountain
            // biome.
            Creature? CreatureIce =
                new Creature(GUID: "mar_odinmounts", name: "OM_CreatureIce", folderName: "assets")
                    .ConfigureBiome(Heightmap.Biome.Mountain)
                    .ConfigureSpawnArea(CreatureManager.SpawnArea.Everywhere)
                    .ConfigureRequiredAltitude(new Range(1f, 1000f))
                    .ConfigureRequiredOceanDepth(new Range(0, 0))
                    .ConfigureFoodItems("OdinMountsFeed")
                    .ConfigureForestSpawn(Forest.Both)
                    .ConfigureRequiredGlobalKey(GlobalKey.None)
                    .ConfigureSpawnChance(20)
                    .ConfigureGroupSize(new Range(1, 1))
                    .ConfigureSpawnInterval(1000)
                    .ConfigureSpawnTime(SpawnTime.Day)
                    .ConfigureMaximum(1)
                    .EnableSpawning(false)
                    .EnableStars(true, false)
                    .EnableTaming()
                    .ConfigureHealth(800)
                    .ConfigureRegenAllHpTime(3600);

            CreatureIce.Localize()
                .English("Ice Creature")
                .Portuguese_Brazilian("Criatura de gelo");

            // The toxic creature uses the Swamp biome and a maximum of 2. All its other values
            // match the fire and ice creatures.
            Creature? CreatureToxic =
                new Creature(GUID: "mar_odinmounts", name: "OM_CreatureToxic", folderName: "assets")
                    .ConfigureBiome(Heightmap.Biome.Swamp)
                    .ConfigureSpawnArea(CreatureManager.SpawnArea.Everywhere)
                    .ConfigureRequiredAltitude(new Range(1f, 1000f))
                    .ConfigureRequiredOceanDepth(new Range(0, 0))
                    .ConfigureFoodItems("OdinMountsFeed")
                    .ConfigureForestSpawn(Forest.Both)
                    .ConfigureRequiredGlobalKey(GlobalKey.None)
                    .ConfigureSpawnChance(20)
                    .ConfigureGroupSize(new Range(1, 1))
                    .ConfigureSpawnInterval(1000)
                    .ConfigureSpawnTime(SpawnTime.Day)
                    .ConfigureMaximum(2)
                    .EnableSpawning(false)
                    .EnableStars(true, false)
                    .EnableTaming()
                    .ConfigureHealth(800)
                    .ConfigureRegenAllHpTime(3600);

            CreatureToxic.Localize()
                .English("Toxic Creature")
                .Portuguese_Brazilian("Criatura tóxica");

            // The four horses share 1200 health, night spawning, chance 20, a maximum of 2 and
            // stars (true, false). They differ in biome, forest setting and whether a weather
            // requirement is set. This one uses Swamp, Forest.Both and the BlackForestFog | Fog
            // pair.
            Creature? UndeadHorse_Toxic =
                new Creature(GUID: "mar_odinmounts", name: "OM_UndeadHorse_Toxic", folderName: "assets")
                    .ConfigureBiome(Heightmap.Biome.Swamp)
                    .ConfigureSpawnArea(CreatureManager.SpawnArea.Everywhere)
                    .ConfigureRequiredAltitude(new Range(1f, 1000f))
                    .ConfigureRequiredOceanDepth(new Range(0, 0))
                    .ConfigureFoodItems("OdinMountsFeed")
                    .ConfigureForestSpawn(Forest.Both)
                    .ConfigureRequiredWeather(Weather.BlackForestFog | Weather.Fog)
                    .ConfigureRequiredGlobalKey(GlobalKey.None)
                    .ConfigureSpawnChance(20)
                    .ConfigureGroupSize(new Range(1, 1))
                    .ConfigureSpawnInterval(1000)
                    .ConfigureSpawnTime(SpawnTime.Night)
                    .ConfigureMaximum(2)
                    .EnableSpawning(false)
                    .EnableStars(true, false)
                    .EnableTaming()
                    .ConfigureHealth(1200)
                    .ConfigureRegenAllHpTime(3600);

            UndeadHorse_Toxic.Localize()
                .English("Undead Toxic Horse")
                .Portuguese_Brazilian("Cavalo tóxico zumbi");

            // The fire horse uses BlackForest, Forest.Yes and the same fog pair.
            Creature? UndeadHorse_Fire =
                new Creature(GUID: "mar_odinmounts", name: "OM_UndeadHorse_Fire", folderName: "assets")
                    .ConfigureBiome(Heightmap.Biome.BlackForest)
                    .ConfigureSpawnArea(CreatureManager.SpawnArea.Everywhere)
                    .ConfigureRequiredAltitude(new Range(1f, 1000f))
                    .ConfigureRequiredOceanDepth(new Range(0, 0))
                    .ConfigureFoodItems("OdinMountsFeed")
                    .ConfigureForestSpawn(Forest.Yes)
                    .ConfigureRequiredWeather(Weather.BlackForestFog | Weather.Fog)
                    .ConfigureRequiredGlobalKey(GlobalKey.None)
                    .ConfigureSpawnChance(20)
                    .ConfigureGroupSize(new Range(1, 1))
                    .ConfigureSpawnInterval(1000)
                    .ConfigureSpawnTime(SpawnTime.Night)
                    .ConfigureMaximum(2)
                    .EnableSpawning(false)
                    .EnableStars(true, false)
                    .EnableTaming()
                    .ConfigureHealth(1200)
                    .ConfigureRegenAllHpTime(3600);

            UndeadHorse_Fire.Localize()
                .English("Undead Fire Horse")
                .Portuguese_Brazilian("Cavalo de fogo zumbi");

            // The ice horse uses Mountain and Forest.Yes, with the same BlackForestFog | Fog pair
            // as the fire and toxic horses.
            Creature? UndeadHorse_Ice =
                new Creature(GUID: "mar_odinmounts", name: "OM_UndeadHorse_Ice", folderName: "assets")
                    .ConfigureBiome(Heightmap.Biome.Mountain)
                    .ConfigureSpawnArea(CreatureManager.SpawnArea.Everywhere)
                    .ConfigureRequiredAltitude(new Range(1f, 1000f))
                    .ConfigureRequiredOceanDepth(new Range(0, 0))
                    .ConfigureFoodItems("OdinMountsFeed")
                    .ConfigureForestSpawn(Forest.Yes)
                    .ConfigureRequiredWeather(Weather.BlackForestFog | Weather.Fog)
                    .ConfigureRequiredGlobalKey(GlobalKey.None)
                    .ConfigureSpawnChance(20)
                    .ConfigureGroupSize(new Range(1, 1))
                    .ConfigureSpawnInterval(1000)
                    .ConfigureSpawnTime(SpawnTime.Night)
                    .ConfigureMaximum(2)
                    .EnableSpawning(false)
                    .EnableStars(true, false)
                    .EnableTaming()
                    .ConfigureHealth(1200)
                    .ConfigureRegenAllHpTime(3600);

            UndeadHorse_Ice.Localize()
                .English("Undead Ice Horse")
                .Portuguese_Brazilian("Cavalo de gelo zumbi");

            // The rotten horse uses Meadows and Forest.Both. Like the three small creatures, it
            // has no ConfigureRequiredWeather call, so no weather requirement is configured for
            // it.
            Creature? UndeadHorse_Rotten =
                new Creature(GUID: "mar_odinmounts", name: "OM_UndeadHorse_Rotten", folderName: "assets")
                    .ConfigureBiome(Heightmap.Biome.Meadows)
                    .ConfigureSpawnArea(CreatureManager.SpawnArea.Everywhere)
                    .ConfigureRequiredAltitude(new Range(1f, 1000f))
                    .ConfigureRequiredOceanDepth(new Range(0, 0))
                    .ConfigureFoodItems("OdinMountsFeed")
                    .ConfigureForestSpawn(Forest.Both)
                    .ConfigureRequiredGlobalKey(GlobalKey.None)
                    .ConfigureSpawnChance(20)
                    .ConfigureGroupSize(new Range(1, 1))
                    .ConfigureSpawnInterval(1000)
                    .ConfigureSpawnTime(SpawnTime.Night)
                    .ConfigureMaximum(2)
                    .EnableSpawning(false)
                    .EnableStars(true, false)
                    .EnableTaming()
                    .ConfigureHealth(1200)
                    .ConfigureRegenAllHpTime(3600);

            UndeadHorse_Rotten.Localize()
                .English("Undead Rotten Horse")
                .Portuguese_Brazilian("Cavalo zumbi podre");

            // Egg ElephantWar
            Item? EggMount = new Item("mar_odinmounts", "OM_Egg_ElephantWar01");
            // The Item is built from the "OM_Egg_ElephantWar01" prefab in the same bundle. Each
            // language call sets one string, for 13 names and 13 descriptions. All three elephant
            // eggs carry identical names in every language, so in game they look alike; only their
            // prefab names tell them apart.
            EggMount.Name.Chinese("战象蛋");
            EggMount.Name.Danish("Krig elefant æg");
            EggMount.Name.English("War elephant egg");
            EggMount.Name.French("Oeuf d’éléphant de guerre");
            EggMount.Name.German("Kriegselefanten-Ei");
            EggMount.Name.Icelandic("Stríð fíl egg");
            EggMount.Name.Italian("Uovo di elefante da guerra");
            EggMount.Name.Norwegian("Krig elefant egg");
            EggMount.Name.Polish("Jajo słonia wojennego");
            EggMount.Name.Portuguese_Brazilian("Ovo de elefante de guerra");
            EggMount.Name.Russian("Яйцо боевого слона");
            EggMount.Name.Spanish("Huevo de elefante de guerra");
            EggMount.Name.Swedish("Krig elefantägg");
            // The description texts are identical across all ten eggs, so a wording change has to
            // be repeated in every egg block.
            EggMount.Description.Chinese("要召唤你的坐骑，请将鸡蛋扔在地上并等待几秒钟。");
            EggMount.Description.Danish("For at din mount skal indkaldes, skal du smide ægget på jorden og vente et par sekunder.");
            EggMount.Description.English("For your mount to be summoned, throw the egg on the ground and wait a few seconds.");
            EggMount.Description.French("Pour que votre monture soit invoquée, jetez l’œuf par terre et attendez quelques secondes.");
            EggMount.Description.German("Damit dein Reittier beschworen wird, wirf das Ei auf den Boden und warte ein paar Sekunden.");
            EggMount.Description.Icelandic("Til að kalla á fjallið þitt skaltu henda egginu á jörðina og bíða í nokkrar sekúndur.");
            EggMount.Description.Italian("Affinché la tua cavalcatura venga evocata, getta l'uovo a terra e attendi qualche secondo.");
            EggMount.Description.Norwegian("For at festet ditt skal bli tilkalt, kast egget på bakken og vent noen sekunder.");
            EggMount.Description.Polish("Aby przywołać wierzchowca, rzuć jajko na ziemię i poczekaj kilka sekund.");
            EggMount.Description.Portuguese_Brazilian("Para que a sua montaria seja invocada, jogue o ovo no chão e aguarde alguns segundos.");
            EggMount.Description.Russian("Чтобы призвать скакуна, бросьте яйцо на землю и подождите несколько секунд.");
            EggMount.Description.Spanish("Para que tu montura sea invocada, tira el huevo al suelo y espera unos segundos.");
            EggMount.Description.Swedish("För att ditt riddjur ska tillkallas, kasta ägget på marken och vänta några sekunder.");

            // The recipe needs a level 1 Workbench, and CraftAmount 1 yields one egg per craft.
            // Elephant eggs are the most expensive tier: 4 Stone, 4 OM_LifeEssence and 150 Coins.
            // Small creature eggs cost 2, 2 and 50, and horse eggs cost 4, 4 and 100. Crafting all
            // three elephant eggs takes 12 Stone, 12 essence and 450 Coins.
            EggMount.Crafting.Add(CraftingTable.Workbench, 1);
            EggMount.RequiredItems.Add("Stone", 4, 0);
            // "OM_LifeEssence" is the prefab name of the essence item registered below. The link
            // is by this string only, so renaming the item means changing this ingredient in all
            // ten egg recipes and in the feed recipe.
            EggMount.RequiredItems.Add("OM_LifeEssence", 4, 0);
            EggMount.RequiredItems.Add("Coins", 150, 0);
            EggMount.CraftAmount = 1;

            // Egg ElephantWar
            Item? EggMount2 = new Item("mar_odinmounts", "OM_Egg_ElephantWar02");
            // The second elephant egg repeats the first one's names, descriptions and recipe. Only
            // its prefab name, "OM_Egg_ElephantWar02", differs.
            EggMount2.Name.Chinese("战象蛋");
            EggMount2.Name.Danish("Krig elefant æg");
            EggMount2.Name.English("War elephant egg");
            EggMount2.Name.French("Oeuf d’éléphant de guerre");
            EggMount2.Name.German("Kriegselefanten-Ei");
            EggMount2.Name.Icelandic("Stríð fíl egg");
            EggMount2.Name.Italian("Uovo di elefante da guerra");
            EggMount2.Name.Norwegian("Krig elefant egg");
            EggMount2.Name.Polish("Jajo słonia wojennego");
            EggMount2.Name.Portuguese_Brazilian("Ovo de elefante de guerra");
            EggMount2.Name.Russian("Яйцо боевого слона");
            EggMount2.Name.Spanish("Huevo de elefante de guerra");
            EggMount2.Name.Swedish("Krig elefantägg");
            EggMount2.Description.Chinese("要召唤你的坐骑，请将鸡蛋扔在地上并等待几秒钟。");
            EggMount2.Description.Danish("For at din mount skal indkaldes, skal du smide ægget på jorden og vente et par sekunder.");
            EggMount2.Description.English("For your mount to be summoned, throw the egg on the ground and wait a few seconds.");
            EggMount2.Description.French("Pour que votre monture soit invoquée, jetez l’œuf par terre et attendez quelques secondes.");
            EggMount2.Description.German("Damit dein Reittier beschworen wird, wirf das Ei auf den Boden und warte ein paar Sekunden.");
            EggMount2.Description.Icelandic("Til að kalla á fjallið þitt skaltu henda egginu á jörðina og bíða í nokkrar sekúndur.");
            EggMount2.Description.Italian("Affinché la tua cavalcatura venga evocata, getta l'uovo a terra e attendi qualche secondo.");
            EggMount2.Description.Norwegian("For at festet ditt skal bli tilkalt, kast egget på bakken og vent noen sekunder.");
            EggMount2.Description.Polish("Aby przywołać wierzchowca, rzuć jajko na ziemię i poczekaj kilka sekund.");
            EggMount2.Description.Portuguese_Brazilian("Para que a sua montaria seja invocada, jogue o ovo no chão e aguarde alguns segundos.");
            EggMount2.Description.Russian("Чтобы призвать скакуна, бросьте яйцо на землю и подождите несколько секунд.");
            EggMount2.Description.Spanish("Para que tu montura sea invocada, tira el huevo al suelo y espera unos segundos.");
            EggMount2.Description.Swedish("För att ditt riddjur ska tillkallas, kasta ägget på marken och vänta några sekunder.");

            // The same level 1 Workbench recipe as the first elephant egg: 4 Stone, 4 essence, 150
            // Coins, one egg per craft.
            EggMount2.Crafting.Add(CraftingTable.Workbench, 1);
            EggMount2.RequiredItems.Add("Stone", 4, 0);
            EggMount2.RequiredItems.Add("OM_LifeEssence", 4, 0);
            EggMount2.RequiredItems.Add("Coins", 150, 0);
            EggMount2.CraftAmount = 1;

            // Egg ElephantWar
            Item? EggMount3 = new Item("mar_odinmounts", "OM_Egg_ElephantWar03");
            // The third elephant egg again differs only in its prefab name,
            // "OM_Egg_ElephantWar03".
            EggMount3.Name.Chinese("战象蛋");
            EggMount3.Name.Danish("Krig elefant æg");
            EggMount3.Name.English("War elephant egg");
            EggMount3.Name.French("Oeuf d’éléphant de guerre");
            EggMount3.Name.German("Kriegselefanten-Ei");
            EggMount3.Name.Icelandic("Stríð fíl egg");
            EggMount3.Name.Italian("Uovo di elefante da guerra");
            EggMount3.Name.Norwegian("Krig elefant egg");
            EggMount3.Name.Polish("Jajo słonia wojennego");
            EggMount3.Name.Portuguese_Brazilian("Ovo de elefante de guerra");
            EggMount3.Name.Russian("Яйцо боевого слона");
            EggMount3.Name.Spanish("Huevo de elefante de guerra");
            EggMount3.Name.Swedish("Krig elefantägg");
            EggMount3.Description.Chinese("要召唤你的坐骑，请将鸡蛋扔在地上并等待几秒钟。");
            EggMount3.Description.Danish("For at din mount skal indkaldes, skal du smide ægget på jorden og vente et par sekunder.");
            EggMount3.Description.English("For your mount to be summoned, throw the egg on the ground and wait a few seconds.");
            EggMount3.Description.French("Pour que votre monture soit invoquée, jetez l’œuf par terre et attendez quelques secondes.");
            EggMount3.Description.German("Damit dein Reittier beschworen wird, wirf das Ei auf den Boden und warte ein paar Sekunden.");
            EggMount3.Description.Icelandic("Til að kalla á fjallið þitt skaltu henda egginu á jörðina og bíða í nokkrar sekúndur.");
            EggMount3.Description.Italian("Affinché la tua cavalcatura venga evocata, getta l'uovo a terra e attendi qualche secondo.");
            EggMount3.Description.Norwegian("For at festet ditt skal bli tilkalt, kast egget på bakken og vent noen sekunder.");
            EggMount3.Description.Polish("Aby przywołać wierzchowca, rzuć jajko na ziemię i poczekaj kilka sekund.");
            EggMount3.Description.Portuguese_Brazilian("Para que a sua montaria seja invocada, jogue o ovo no chão e aguarde alguns segundos.");
            EggMount3.Description.Russian("Чтобы призвать скакуна, бросьте яйцо на землю и подождите несколько секунд.");
            EggMount3.Description.Spanish("Para que tu montura sea invocada, tira el huevo al suelo y espera unos segundos.");
            EggMount3.Description.Swedish("För att ditt riddjur ska tillkallas, kasta ägget på marken och vänta några sekunder.");

            EggMount3.Crafting.Add(CraftingTable.Workbench, 1);
            EggMount3.RequiredItems.Add("Stone", 4, 0);
            EggMount3.RequiredItems.Add("OM_LifeEssence", 4, 0);
            EggMount3.RequiredItems.Add("Coins", 150, 0);
            EggMount3.CraftAmount = 1;
            
            // Egg CreatureFire
            Item? EggMount4 = new Item("mar_odinmounts", "OM_Egg_CreatureFire");
            // Unlike the elephant eggs, each small creature egg has its own name per creature
            // kind.
            EggMount4.Name.Chinese("火生物蛋");
            EggMount4.Name.Danish("Ildvæsen æg");
            EggMount4.Name.English("Fire Creature Egg");
            EggMount4.Name.French("Oeuf de créature de feu");
            EggMount4.Name.German("Feuerkreatur Ei");
            EggMount4.Name.Icelandic("eldur skepna egg");
            EggMount4.Name.Italian("Uovo Creatura di Fuoco");
            EggMount4.Name.Norwegian("Brannvesen Egg");
            EggMount4.Name.Polish("Jajo Ognistego Stwora");
            EggMount4.Name.Portuguese_Brazilian("Ovo de criatura de fogo");
            EggMount4.Name.Russian("Яйцо Огненного Существа");
            EggMount4.Name.Spanish("Huevo de criatura de fuego");
            EggMount4.Name.Swedish("Brand Varelse Ägg");
            EggMount4.Description.Chinese("要召唤你的坐骑，请将鸡蛋扔在地上并等待几秒钟。");
            EggMount4.Description.Danish("For at din mount skal indkaldes, skal du smide ægget på jorden og vente et par sekunder.");
            EggMount4.Description.English("For your mount to be summoned, throw the egg on the ground and wait a few seconds.");
            EggMount4.Description.French("Pour que votre monture soit invoquée, jetez l’œuf par terre et attendez quelques secondes.");
            EggMount4.Description.German("Damit dein Reittier beschworen wird, wirf das Ei auf den Boden und warte ein paar Sekunden.");
            EggMount4.Description.Icelandic("Til að kalla á fjallið þitt skaltu henda egginu á jörðina og bíða í nokkrar sekúndur.");
            EggMount4.Description.Italian("Affinché la tua cavalcatura venga evocata, getta l'uovo a terra e attendi qualche secondo.");
            EggMount4.Description.Norwegian("For at festet ditt skal bli tilkalt, kast egget på bakken og vent noen sekunder.");
            EggMount4.Description.Polish("Aby przywołać wierzchowca, rzuć jajko na ziemię i poczekaj kilka sekund.");
            EggMount4.Description.Portuguese_Brazilian("Para que a sua montaria seja invocada, jogue o ovo no chão e aguarde alguns segundos.");
            EggMount4.Description.Russian("Чтобы призвать скакуна, бросьте яйцо на землю и подождите несколько секунд.");
            EggMount4.Description.Spanish("Para que tu montura sea invocada, tira el huevo al suelo y espera unos segundos.");
            EggMount4.Description.Swedish("För att ditt riddjur ska tillkallas, kasta ägget på marken och vänta några sekunder.");

            // The small creature tier costs 2 Stone, 2 OM_LifeEssence and 50 Coins. Crafting all
            // three small eggs uses 6, 6 and 150.
            EggMount4.Crafting.Add(CraftingTable.Workbench, 1);
            EggMount4.RequiredItems.Add("Stone", 2, 0);
            EggMount4.RequiredItems.Add("OM_LifeEssence", 2, 0);
            EggMount4.RequiredItems.Add("Coins", 50, 0);
            EggMount4.CraftAmount = 1;
            
            // Egg CreatureIce
            Item? EggMount5 = new Item("mar_odinmounts", "OM_Egg_CreatureIce");
            // The ice creature egg uses the prefab "OM_Egg_CreatureIce". Its recipe matches the
            // fire egg.
            EggMount5.Name.Chinese("冰生物蛋");
            EggMount5.Name.Danish("Isvæsen æg");
            EggMount5.Name.English("Ice Creature Egg");
            EggMount5.Name.French("Oeuf de créature de glace");
            EggMount5.Name.German("Eiskreatur-Ei");
            EggMount5.Name.Icelandic("Ís Creature Egg");
            EggMount5.Name.Italian("Uovo di creatura di ghiaccio");
            EggMount5.Name.Norwegian("Isskapning Egg");
            EggMount5.Name.Polish("Jajo Lodowego Stwora");
            EggMount5.Name.Portuguese_Brazilian("Ovo de criatura de Gelo");
            EggMount5.Name.Russian("Яйцо Ледяного Существа");
            EggMount5.Name.Spanish("Huevo de criatura de hielo");
            EggMount5.Name.Swedish("Is Varelse Ägg");
            EggMount5.Description.Chinese("要召唤你的坐骑，请将鸡蛋扔在地上并等待几秒钟。");
            EggMount5.Description.Danish("For at din mount skal indkaldes, skal du smide ægget på jorden og vente et par sekunder.");
            EggMount5.Description.English("For your mount to be summoned, throw the egg on the ground and wait a few seconds.");
            EggMount5.Description.French("Pour que votre monture soit invoquée, jetez l’œuf par terre et attendez quelques secondes.");
            EggMount5.Description.German("Damit dein Reittier beschworen wird, wirf das Ei auf den Boden und warte ein paar Sekunden.");
            EggMount5.Description.Icelandic("Til að kalla á fjallið þitt skaltu henda egginu á jörðina og bíða í nokkrar sekúndur.");
            EggMount5.Description.Italian("Affinché la tua cavalcatura venga evocata, getta l'uovo a terra e attendi qualche secondo.");
            EggMount5.Description.Norwegian("For at festet ditt skal bli tilkalt, kast egget på bakken og vent noen sekunder.");
            EggMount5.Description.Polish("Aby przywołać wierzchowca, rzuć jajko na ziemię i poczekaj kilka sekund.");
            EggMount5.Description.Portuguese_Brazilian("Para que a sua montaria seja invocada, jogue o ovo no chão e aguarde alguns segundos.");
            EggMount5.Description.Russian("Чтобы призвать скакуна, бросьте яйцо на землю и подождите несколько секунд.");
            EggMount5.Description.Spanish("Para que tu montura sea invocada, tira el huevo al suelo y espera unos segundos.");
            EggMount5.Description.Swedish("För att ditt riddjur ska tillkallas, kasta ägget på marken och vänta några sekunder.");

            EggMount5.Crafting.Add(CraftingTable.Workbench, 1);
            EggMount5.RequiredItems.Add("Stone", 2, 0);
            EggMount5.RequiredItems.Add("OM_LifeEssence", 2, 0);
            EggMount5.RequiredItems.Add("Coins", 50, 0);
            EggMount5.CraftAmount = 1;

            // Egg CreatureToxic
            Item? EggMount6 = new Item("mar_odinmounts", "OM_Egg_CreatureToxic");
            // The toxic creature egg uses the prefab "OM_Egg_CreatureToxic" and the same cheap
            // tier.
            EggMount6.Name.Chinese("有毒生物蛋");
            EggMount6.Name.Danish("Giftigt væsen æg");
            EggMount6.Name.English("Toxic Creature Egg");
            EggMount6.Name.French("Oeuf de créature toxique");
            EggMount6.Name.German("Giftiges Kreaturen-Ei");
            EggMount6.Name.Icelandic("Eitruð skepna egg");
            EggMount6.Name.Italian("Uovo di creatura tossica");
            EggMount6.Name.Norwegian("Giftig skapning egg");
            EggMount6.Name.Polish("Jajo Toksycznego Stwora");
            EggMount6.Name.Portuguese_Brazilian("Ovo de criatura Tóxica");
            EggMount6.Name.Russian("Яйцо Ядовитого Существа");
            EggMount6.Name.Spanish("Huevo de criatura tóxica");
            EggMount6.Name.Swedish("Giftigt varelseägg");
            EggMount6.Description.Chinese("要召唤你的坐骑，请将鸡蛋扔在地上并等待几秒钟。");
            EggMount6.Description.Danish("For at din mount skal indkaldes, skal du smide ægget på jorden og vente et par sekunder.");
            EggMount6.Description.English("For your mount to be summoned, throw the egg on the ground and wait a few seconds.");
            EggMount6.Description.French("Pour que votre monture soit invoquée, jetez l’œuf par terre et attendez quelques secondes.");
            EggMount6.Description.German("Damit dein Reittier beschworen wird, wirf das Ei auf den Boden und warte ein paar Sekunden.");
            EggMount6.Description.Icelandic("Til að kalla á fjallið þitt skaltu henda egginu á jörðina og bíða í nokkrar sekúndur.");
            EggMount6.Description.Italian("Affinché la tua cavalcatura venga evocata, getta l'uovo a terra e attendi qualche secondo.");
            EggMount6.Description.Norwegian("For at festet ditt skal bli tilkalt, kast egget på bakken og vent noen sekunder.");
            EggMount6.Description.Polish("Aby przywołać wierzchowca, rzuć jajko na ziemię i poczekaj kilka sekund.");
            EggMount6.Description.Portuguese_Brazilian("Para que a sua montaria seja invocada, jogue o ovo no chão e aguarde alguns segundos.");
            EggMount6.Description.Russian("Чтобы призвать скакуна, бросьте яйцо на землю и подождите несколько секунд.");
            EggMount6.Description.Spanish("Para que tu montura sea invocada, tira el huevo al suelo y espera unos segundos.");
            EggMount6.Description.Swedish("För att ditt riddjur ska tillkallas, kasta ägget på marken och vänta några sekunder.");

            EggMount6.Crafting.Add(CraftingTable.Workbench, 1);
            EggMount6.RequiredItems.Add("Stone", 2, 0);
            EggMount6.RequiredItems.Add("OM_LifeEssence", 2, 0);
            EggMount6.RequiredItems.Add("Coins", 50, 0);
            EggMount6.CraftAmount = 1;

            // Egg UndeadHorse_Fire
            Item? EggMount7 = new Item("mar_odinmounts", "OM_Egg_UndeadHorse_Fire");
            // The four horse eggs follow. Each has its own names and shares the egg description
            // text.
            EggMount7.Name.Chinese("蛋不死马火");
            EggMount7.Name.Danish("Æg udødHestebrand");
            EggMount7.Name.English("Egg UndeadHorse Fire");
            EggMount7.Name.French("Oeuf Mort-vivantCheval Feu");
            EggMount7.Name.German("Ei Untotes Pferd Feuer");
            EggMount7.Name.Icelandic("egg undeadHorse eldur");
            EggMount7.Name.Italian("Uovo Non MortoFuoco del Cavallo");
            EggMount7.Name.Norwegian("Egg UndeadHorse Fire");
            EggMount7.Name.Polish("Jajo NieumarłychOgień Konia");
            EggMount7.Name.Portuguese_Brazilian("Ovo de cavalo de fogo zumbi");
            EggMount7.Name.Russian("Яйцо НежитиЛошадь Огонь");
            EggMount7.Name.Spanish("Huevo de no-muertoFuego de caballo");
            EggMount7.Name.Swedish("Ägg odödHäst Brand");
            EggMount7.Description.Chinese("要召唤你的坐骑，请将鸡蛋扔在地上并等待几秒钟。");
            EggMount7.Description.Danish("For at din mount skal indkaldes, skal du smide ægget på jorden og vente et par sekunder.");
            EggMount7.Description.English("For your mount to be summoned, throw the egg on the ground and wait a few seconds.");
            EggMount7.Description.French("Pour que votre monture soit invoquée, jetez l’œuf par terre et attendez quelques secondes.");
            EggMount7.Description.German("Damit dein Reittier beschworen wird, wirf das Ei auf den Boden und warte ein paar Sekunden.");
            EggMount7.Description.Icelandic("Til að kalla á fjallið þitt skaltu henda egginu á jörðina og bíða í nokkrar sekúndur.");
            EggMount7.Description.Italian("Affinché la tua cavalcatura venga evocata, getta l'uovo a terra e attendi qualche secondo.");
            EggMount7.Description.Norwegian("For at festet ditt skal bli tilkalt, kast egget på bakken og vent noen sekunder.");
            EggMount7.Description.Polish("Aby przywołać wierzchowca, rzuć jajko na ziemię i poczekaj kilka sekund.");
            EggMount7.Description.Portuguese_Brazilian("Para que a sua montaria seja invocada, jogue o ovo no chão e aguarde alguns segundos.");
            EggMount7.Description.Russian("Чтобы призвать скакуна, бросьте яйцо на землю и подождите несколько секунд.");
            EggMount7.Description.Spanish("Para que tu montura sea invocada, tira el huevo al suelo y espera unos segundos.");
            EggMount7.Description.Swedish("För att ditt riddjur ska tillkallas, kasta ägget på marken och vänta några sekunder.");

            // The horse tier costs 4 Stone, 4 OM_LifeEssence and 100 Coins. Crafting all four
            // horse eggs takes 16, 16 and 400. Across all ten eggs, the essence needed is 12 + 6 +
            // 16 = 34.
            EggMount7.Crafting.Add(CraftingTable.Workbench, 1);
            EggMount7.RequiredItems.Add("Stone", 4, 0);
            EggMount7.RequiredItems.Add("OM_LifeEssence", 4, 0);
            EggMount7.RequiredItems.Add("Coins", 100, 0);
            EggMount7.CraftAmount = 1;

            // Egg UndeadHorse_Ice
            Item? EggMount8 = new Item("mar_odinmounts", "OM_Egg_UndeadHorse_Ice");
            // The ice horse egg is registered as "OM_Egg_UndeadHorse_Ice". Its recipe matches the
            // other horse eggs.
            EggMount8.Name.Chinese("蛋 亡灵马冰");
            EggMount8.Name.Danish("Æg udøde hest is");
            EggMount8.Name.English("Egg Undead Horse Ice");
            EggMount8.Name.French("Oeuf Mort-Vivant Cheval Glace");
            EggMount8.Name.German("Ei Untotes Pferd Eis");
            EggMount8.Name.Icelandic("egg undead hestur ís");
            EggMount8.Name.Italian("Uovo Cavallo non morto Ghiaccio");
            EggMount8.Name.Norwegian("Egg Undead Horse Ice");
            EggMount8.Name.Polish("Jajo Nieumarły Koń Lód");
            EggMount8.Name.Portuguese_Brazilian("Ovo de cavalo de gelo zumbi");
            EggMount8.Name.Russian("Яйцо Нежить Лошадь Лед");
            EggMount8.Name.Spanish("Huevo Hielo de caballo no muerto");
            EggMount8.Name.Swedish("Ägg, Odöd, Häst, Is");
            EggMount8.Description.Chinese("要召唤你的坐骑，请将鸡蛋扔在地上并等待几秒钟。");
            EggMount8.Description.Danish("For at din mount skal indkaldes, skal du smide ægget på jorden og vente et par sekunder.");
            EggMount8.Description.English("For your mount to be summoned, throw the egg on the ground and wait a few seconds.");
            EggMount8.Description.French("Pour que votre monture soit invoquée, jetez l’œuf par terre et attendez quelques secondes.");
            EggMount8.Description.German("Damit dein Reittier beschworen wird, wirf das Ei auf den Boden und warte ein paar Sekunden.");
            EggMount8.Description.Icelandic("Til að kalla á fjallið þitt skaltu henda egginu á jörðina og bíða í nokkrar sekúndur.");
            EggMount8.Description.Italian("Affinché la tua cavalcatura venga evocata, getta l'uovo a terra e attendi qualche secondo.");
            EggMount8.Description.Norwegian("For at festet ditt skal bli tilkalt, kast egget på bakken og vent noen sekunder.");
            EggMount8.Description.Polish("Aby przywołać wierzchowca, rzuć jajko na ziemię i poczekaj kilka sekund.");
            EggMount8.Description.Portuguese_Brazilian("Para que a sua montaria seja invocada, jogue o ovo no chão e aguarde alguns segundos.");
            EggMount8.Description.Russian("Чтобы призвать скакуна, бросьте яйцо на землю и подождите несколько секунд.");
            EggMount8.Description.Spanish("Para que tu montura sea invocada, tira el huevo al suelo y espera unos segundos.");
            EggMount8.Description.Swedish("För att ditt riddjur ska tillkallas, kasta ägget på marken och vänta några sekunder.");

            EggMount8.Crafting.Add(CraftingTable.Workbench, 1);
            EggMount8.RequiredItems.Add("Stone", 4, 0);
            EggMount8.RequiredItems.Add("OM_LifeEssence", 4, 0);
            EggMount8.RequiredItems.Add("Coins", 100, 0);
            EggMount8.CraftAmount = 1;

            // Egg UndeadHorse_Rotten
            Item? EggMount9 = new Item("mar_odinmounts", "OM_Egg_UndeadHorse_rotten");
            // The prefab name given for this egg is "OM_Egg_UndeadHorse_rotten", with a lowercase
            // "rotten". The string has to match the bundle asset as written, not the
            // capitalization of the creature "OM_UndeadHorse_Rotten".
            EggMount9.Name.Chinese("蛋不死马烂");
            EggMount9.Name.Danish("Æg udøde hest rådne");
            EggMount9.Name.English("Egg Undead Horse Rotten");
            EggMount9.Name.French("Oeuf Mort-Vivant Cheval Pourri");
            EggMount9.Name.German("Ei Untotes Pferd Faul");
            EggMount9.Name.Icelandic("egg undead hestur rotten");
            EggMount9.Name.Italian("Uovo Cavallo Non Morto Marcio");
            EggMount9.Name.Norwegian("Egg Undead Horse Rotten");
            EggMount9.Name.Polish("Jajo Nieumarły Koń Zgniły");
            EggMount9.Name.Portuguese_Brazilian("Ovo Cavalo Podre Zumbi");
            EggMount9.Name.Russian("Яйцо Нежить Лошадь Тухлая");
            EggMount9.Name.Spanish("Huevo Caballo No Muerto Podrido");
            EggMount9.Name.Swedish("Ägg, Odöd, Häst, Rutten");
            EggMount9.Description.Chinese("要召唤你的坐骑，请将鸡蛋扔在地上并等待几秒钟。");
            EggMount9.Description.Danish("For at din mount skal indkaldes, skal du smide ægget på jorden og vente et par sekunder.");
            EggMount9.Description.English("For your mount to be summoned, throw the egg on the ground and wait a few seconds.");
            EggMount9.Description.French("Pour que votre monture soit invoquée, jetez l’œuf par terre et attendez quelques secondes.");
            EggMount9.Description.German("Damit dein Reittier beschworen wird, wirf das Ei auf den Boden und warte ein paar Sekunden.");
            EggMount9.Description.Icelandic("Til að kalla á fjallið þitt skaltu henda egginu á jörðina og bíða í nokkrar sekúndur.");
            EggMount9.Description.Italian("Affinché la tua cavalcatura venga evocata, getta l'uovo a terra e attendi qualche secondo.");
            EggMount9.Description.Norwegian("For at festet ditt skal bli tilkalt, kast egget på bakken og vent noen sekunder.");
            EggMount9.Description.Polish("Aby przywołać wierzchowca, rzuć jajko na ziemię i poczekaj kilka sekund.");
            EggMount9.Description.Portuguese_Brazilian("Para que a sua montaria seja invocada, jogue o ovo no chão e aguarde alguns segundos.");
            EggMount9.Description.Russian("Чтобы призвать скакуна, бросьте яйцо на землю и подождите несколько секунд.");
            EggMount9.Description.Spanish("Para que tu montura sea invocada, tira el huevo al suelo y espera unos segundos.");
            EggMount9.Description.Swedish("För att ditt riddjur ska tillkallas, kasta ägget på marken och vänta några sekunder.");

            EggMount9.Crafting.Add(CraftingTable.Workbench, 1);
            EggMount9.RequiredItems.Add("Stone", 4, 0);
            EggMount9.RequiredItems.Add("OM_LifeEssence", 4, 0);
            EggMount9.RequiredItems.Add("Coins", 100, 0);
            EggMount9.CraftAmount = 1;

            // Egg UndeadHorse_Toxic
            Item? EggMount10 = new Item("mar_odinmounts", "OM_Egg_UndeadHorse_Toxic");
            // The toxic horse egg is the last egg and keeps the horse tier recipe.
            EggMount10.Name.Chinese("蛋不死马有毒");
            EggMount10.Name.Danish("Æg udøde hest giftig");
            EggMount10.Name.English("Egg Undead Horse Toxic");
            EggMount10.Name.French("Oeuf Mort-vivant Cheval Toxique");
            EggMount10.Name.German("Ei Untotes Pferd Giftig");
            EggMount10.Name.Icelandic("egg undead hestur eitrað");
            EggMount10.Name.Italian("Uovo Cavallo Non Morto Tossico");
            EggMount10.Name.Norwegian("Egg Undead Horse Giftig");
            EggMount10.Name.Polish("Jajo Nieumarły Koń Toksyczny");
            EggMount10.Name.Portuguese_Brazilian("Ovo de cavalo tóxico zumbi");
            EggMount10.Name.Russian("Яйцо Нежить Лошадь Токсичная");
            EggMount10.Name.Spanish("Huevo Caballo No Muerto Tóxico");
            EggMount10.Name.Swedish("Ägg, Odöd, Häst, Giftig");
            EggMount10.Description.Chinese("要召唤你的坐骑，请将鸡蛋扔在地上并等待几秒钟。");
            EggMount10.Description.Danish("For at din mount skal indkaldes, skal du smide ægget på jorden og vente et par sekunder.");
            EggMount10.Description.English("For your mount to be summoned, throw the egg on the ground and wait a few seconds.");
            EggMount10.Description.French("Pour que votre monture soit invoquée, jetez l’œuf par terre et attendez quelques secondes.");
            EggMount10.Description.German("Damit dein Reittier beschworen wird, wirf das Ei auf den Boden und warte ein paar Sekunden.");
            EggMount10.Description.Icelandic("Til að kalla á fjallið þitt skaltu henda egginu á jörðina og bíða í nokkrar sekúndur.");
            EggMount10.Description.Italian("Affinché la tua cavalcatura venga evocata, getta l'uovo a terra e attendi qualche secondo.");
            EggMount10.Description.Norwegian("For at festet ditt skal bli tilkalt, kast egget på bakken og vent noen sekunder.");
            EggMount10.Description.Polish("Aby przywołać wierzchowca, rzuć jajko na ziemię i poczekaj kilka sekund.");
            EggMount10.Description.Portuguese_Brazilian("Para que a sua montaria seja invocada, jogue o ovo no chão e aguarde alguns segundos.");
            EggMount10.Description.Russian("Чтобы призвать скакуна, бросьте яйцо на землю и подождите несколько секунд.");
            EggMount10.Description.Spanish("Para que tu montura sea invocada, tira el huevo al suelo y espera unos segundos.");
            EggMount10.Description.Swedish("För att ditt riddjur ska tillkallas, kasta ägget på marken och vänta några sekunder.");

            EggMount10.Crafting.Add(CraftingTable.Workbench, 1);
            EggMount10.RequiredItems.Add("Stone", 4, 0);
            EggMount10.RequiredItems.Add("OM_LifeEssence", 4, 0);
            EggMount10.RequiredItems.Add("Coins", 100, 0);
            EggMount10.CraftAmount = 1;
            
            ////////////////////// -------------- Food -------------- //////////////////
            
            Item? OdinMountsFeed = new Item("mar_odinmounts", "OdinMountsFeed");
            // "OdinMountsFeed" is the string all ten creatures pass to ConfigureFoodItems. If this
            // item is renamed without changing those ten calls, they would name food that nothing
            // in this method registers.
            OdinMountsFeed.Name.Chinese("奥丁坐骑饲料");
            OdinMountsFeed.Name.Danish("Odin Mounts Foder");
            OdinMountsFeed.Name.English("Odin Mounts Feed");
            OdinMountsFeed.Name.French("Nourriture des Montures d’Odin");
            OdinMountsFeed.Name.German("Odin Mounts Futter");
            OdinMountsFeed.Name.Icelandic("Odin Mounts Fóður");
            OdinMountsFeed.Name.Italian("Mangime delle Odin Mounts");
            OdinMountsFeed.Name.Norwegian("Odin Mounts Fôr");
            OdinMountsFeed.Name.Polish("Pasza dla Wierzchowców Odyna");
            OdinMountsFeed.Name.Portuguese_Brazilian("Ração Odin Mounts");
            OdinMountsFeed.Name.Russian("Корм для скакунов Одина");
            OdinMountsFeed.Name.Spanish("Alimento para las Monturas de Odin");
            OdinMountsFeed.Name.Swedish("Odin Mounts Foder");
            OdinMountsFeed.Description.Chinese("用此物喂养奥丁坐骑的两种坐骑，使它们恢复耐力和生命。");
            OdinMountsFeed.Description.Danish("Fodr de to OdinMounts-ridedyr med dette emne, så de genvinder udholdenhed og helbred.");
            OdinMountsFeed.Description.English("Feed the two OdinMounts creatures with this item to restore their stamina and health.");
            OdinMountsFeed.Description.French("Nourrissez les deux montures d’OdinMounts avec cet objet pour qu’elles récupèrent endurance et santé.");
            OdinMountsFeed.Description.German("Füttere die beiden OdinMounts-Reittiere mit diesem Gegenstand, damit sie Ausdauer und Gesundheit regenerieren.");
            OdinMountsFeed.Description.Icelandic("Gefðu báðum reiðdýrum OdinMounts þetta til að endurheimta þrek og heilsu.");
            OdinMountsFeed.Description.Italian("Nutri le due cavalcature di OdinMounts con questo oggetto per far loro recuperare stamina e salute.");
            OdinMountsFeed.Description.Norwegian("Fôr de to OdinMounts-monteringsdyrene med dette elementet, slik at de gjenoppretter utholdenhet og helse.");
            OdinMountsFeed.Description.Polish("Nakarm oba wierzchowce OdinMounts tym przedmiotem, aby odzyskały wytrzymałość i zdrowie.");
            OdinMountsFeed.Description.Portuguese_Brazilian("Alimente as duas montarias do OdinMounts com este item, para que elas recuperem estamina e saúde.");
            OdinMountsFeed.Description.Russian("Кормите двух скакунов OdinMounts этим предметом, чтобы они восстановили выносливость и здоровье.");
            OdinMountsFeed.Description.Spanish("Alimenta a las dos monturas de OdinMounts con este objeto para que recuperen resistencia y salud.");
            OdinMountsFeed.Description.Swedish("Mata de två OdinMounts-rittena med detta föremål så att de återfår uthållighet och hälsa.");

            // One craft at a level 1 Workbench takes 4 RawMeat, 4 DeerMeat and 1 OM_LifeEssence.
            // With CraftAmount 10 it yields 10 feed. Three crafts take 12 RawMeat, 12 DeerMeat and
            // 3 essence, for 30 feed.
            OdinMountsFeed.Crafting.Add(CraftingTable.Workbench, 1);
            OdinMountsFeed.RequiredItems.Add("RawMeat", 4, 0);
            OdinMountsFeed.RequiredItems.Add("DeerMeat", 4, 0);
            OdinMountsFeed.RequiredItems.Add("OM_LifeEssence", 1, 0);
            OdinMountsFeed.CraftAmount = 10;

            //------------- LifeEssence ---------------------

            Item? LifeEssence = new Item("mar_odinmounts", "OM_LifeEssence");
            // The essence is an ingredient in every egg recipe and in the feed. This block sets no
            // Crafting station and no RequiredItems, so this code creates no recipe for it.
            LifeEssence.Name.Chinese("生命精华");
            LifeEssence.Name.Danish("Livets Essens");
            LifeEssence.Name.English("Essence of Life");
            LifeEssence.Name.French("Essence de Vie");
            LifeEssence.Name.German("Essenz des Lebens");
            LifeEssence.Name.Icelandic("Lífsins Kjarninn");
            LifeEssence.Name.Italian("Essenza della Vita");
            LifeEssence.Name.Norwegian("Livets Essens");
            LifeEssence.Name.Polish("Esencja Życia");
            LifeEssence.Name.Portuguese_Brazilian("Essência da Vida");
            LifeEssence.Name.Russian("Сущность Жизни");
            LifeEssence.Name.Spanish("Esencia de la Vida");
            LifeEssence.Name.Swedish("Livets Essens");
            LifeEssence.Description.Chinese("从瓦尔海姆的生物中提取，用于创造奥丁坐骑的卵");
            LifeEssence.Description.Danish("Udvundet fra Valheims væsner, bruges til at skabe OdinMounts' rideæg.");
            LifeEssence.Description.English("Extracted from the creatures of Valheim, it is used to create the Mount Egg of OdinMounts.");
            LifeEssence.Description.French("Extraite des créatures de Valheim, elle est utilisée pour créer l’Œuf de montures d’OdinMounts.");
            LifeEssence.Description.German("Aus den Kreaturen Valheims gewonnen, wird sie zur Erschaffung des Reittier-Eis von OdinMounts verwendet.");
            LifeEssence.Description.Icelandic("Unnin úr verum Valheims, notuð til að skapa reiðdýraegg OdinMounts.");
            LifeEssence.Description.Italian("Estratta dalle creature di Valheim, viene usata per creare l’Uovo delle cavalcature di OdinMounts.");
            LifeEssence.Description.Norwegian("Utvunnet fra Valheims skapninger, brukes til å skape rittdyregget til OdinMounts.");
            LifeEssence.Description.Polish("Wydobyta z istot Valheim, służy do stworzenia Jaja wierzchowców OdinMounts.");
            LifeEssence.Description.Portuguese_Brazilian("Extraída das criaturas de Valheim, é usada para a criação do Ovo de montarias do OdinMounts.");
            LifeEssence.Description.Russian("Извлечена из существ Вальхейма, используется для создания Яйца ездовых существ OdinMounts.");
            LifeEssence.Description.Spanish("Extraída de las criaturas de Valheim, se utiliza para la creación del Huevo de monturas de OdinMounts.");
            LifeEssence.Description.Swedish("Utvunnen från Valheims varelser, används för att skapa rittdjursägget från OdinMounts.");
            // Configurability.Disabled tells ItemManager not to generate config entries for this
            // item. Its settings are therefore not exposed in the config file.
            LifeEssence.Configurable = Configurability.Disabled;


            // ------------ Saddle de Creature ------------

            Item? SaddleCreature = new Item("mar_odinmounts", "OM_SaddleCreature");
            // None of the three saddles gets a Crafting station or RequiredItems here, and each is
            // marked Configurability.Disabled. Their prefab names must match the bundle assets.
            SaddleCreature.Name.Chinese("生物的马鞍");
            SaddleCreature.Name.Danish("Væsenets sadel");
            SaddleCreature.Name.English("Creature saddle");
            SaddleCreature.Name.French("Selle de créature");
            SaddleCreature.Name.German("Sattel der Kreatur");
            SaddleCreature.Name.Icelandic("Hnakkur skepnunnar");
            SaddleCreature.Name.Italian("Sella della creatura");
            SaddleCreature.Name.Norwegian("Skapningens sal");
            SaddleCreature.Name.Polish("Siodło stwora");
            SaddleCreature.Name.Portuguese_Brazilian("Sela da criatura");
            SaddleCreature.Name.Russian("Седло существа");
            SaddleCreature.Name.Spanish("Silla de montar de la criatura");
            SaddleCreature.Name.Swedish("Varelsens sadel");
            SaddleCreature.Description.Chinese("用于骑奥丁山生物的马鞍");
            SaddleCreature.Description.Danish("Sadel bruges til at ride OdinMount skabninger");
            SaddleCreature.Description.English("Saddle used to ride OdinMount creatures");
            SaddleCreature.Description.French("Selle utilisée pour chevaucher les créatures de la monture d’Odin");
            SaddleCreature.Description.German("Sattel, der zum Reiten von OdinMount-Kreaturen verwendet wird");
            SaddleCreature.Description.Icelandic("Hnakkur notaður til að ríða skepnum Óðinsfjalls");
            SaddleCreature.Description.Italian("Sella usata per cavalcare le creature di OdinMount");
            SaddleCreature.Description.Norwegian("Sal pleide å ri OdinMount skapninger");
            SaddleCreature.Description.Polish("Siodło używane do jazdy na stworzeniach OdinMount");
            SaddleCreature.Description.Portuguese_Brazilian("Sela usada para montar nas criaturas do OdinMount");
            SaddleCreature.Description.Russian("Седло, используемое для верховой езды на существах Одина");
            SaddleCreature.Description.Spanish("Silla de montar usada para montar criaturas de OdínMount");
            SaddleCreature.Description.Swedish("Sadel som används för att rida på OdinMount-varelser");
            // Disabled like the essence, so ItemManager exposes no settings for this saddle.
            SaddleCreature.Configurable = Configurability.Disabled;


            // ------------ Saddle de ElephantWar ------------

            Item? SaddleElephantWar = new Item("mar_odinmounts", "OM_SaddleElephantWar");
            // The elephant saddle is the second of the three saddle items. It has names and
            // descriptions only.
            SaddleElephantWar.Name.Chinese("战象马鞍");
            SaddleElephantWar.Name.Danish("Krig elefant sadel");
            SaddleElephantWar.Name.English("War elephant saddle");
            SaddleElephantWar.Name.French("Selle d’éléphant de guerre");
            SaddleElephantWar.Name.German("Kriegselefantensattel");
            SaddleElephantWar.Name.Icelandic("Stríð fíl hnakkur");
            SaddleElephantWar.Name.Italian("Sella per elefante da guerra");
            SaddleElephantWar.Name.Norwegian("Krigselefantsalen");
            SaddleElephantWar.Name.Polish("Siodło słonia bojowego");
            SaddleElephantWar.Name.Portuguese_Brazilian("Sela do Elefante de Guerra");
            SaddleElephantWar.Name.Russian("Седло боевого слона");
            SaddleElephantWar.Name.Spanish("Silla de montar elefante de guerra");
            SaddleElephantWar.Name.Swedish("Krig elefant sadel");
            SaddleElephantWar.Description.Chinese("用于骑奥丁山战象的马鞍");
            SaddleElephantWar.Description.Danish("Sadel bruges til at ride OdinMount krigselefanten");
            SaddleElephantWar.Description.English("Saddle used to ride the OdinMount war elephant");
            SaddleElephantWar.Description.French("Saddle used to ride the OdinMount war elephant");
            SaddleElephantWar.Description.German("Sattel, mit dem der OdinMount Kriegselefant geritten wurde");
            SaddleElephantWar.Description.Icelandic("Hnakkur var vanur að ríða stríðsfílnum á Óðinsfjalli");
            SaddleElephantWar.Description.Italian("Sella usata per cavalcare l'elefante da guerra OdinMount");
            SaddleElephantWar.Description.Norwegian("Sal pleide å ri på OdinMount krigselefant");
            SaddleElephantWar.Description.Polish("Siodło używane do jazdy na słoniu bojowym OdinMount");
            SaddleElephantWar.Description.Portuguese_Brazilian("Sela usada para montar o elefante de guerra do OdinMount");
            SaddleElephantWar.Description.Russian("Седло, используемое для езды на боевом слоне с горы Одина");
            SaddleElephantWar.Description.Spanish("Silla de montar utilizada para montar el elefante de guerra OdinMount");
            SaddleElephantWar.Description.Swedish("Sadel som används för att rida på krigselefanten OdinMount");
            SaddleElephantWar.Configurable = Configurability.Disabled;


            // ------------ Saddle de caballo ------------

            Item? SaddleUndeadHorse = new Item("mar_odinmounts", "OM_SaddleUndeadHorse");
            // The horse saddle is the last of the three saddles. It likewise has names and
            // descriptions but no recipe.
            SaddleUndeadHorse.Name.Chinese("亡灵马鞍");
            SaddleUndeadHorse.Name.Danish("Undead Horse sadel");
            SaddleUndeadHorse.Name.English("Undead Horse saddle");
            SaddleUndeadHorse.Name.French("Selle de cheval mort-vivant");
            SaddleUndeadHorse.Name.German("Untoter Pferdesattel");
            SaddleUndeadHorse.Name.Icelandic("Undead Horse hnakkur");
            SaddleUndeadHorse.Name.Italian("Sella di cavallo non morto");
            SaddleUndeadHorse.Name.Norwegian("Undead Horse salen");
            SaddleUndeadHorse.Name.Polish("Siodło Nieumarłego Konia");
            SaddleUndeadHorse.Name.Portuguese_Brazilian("Sela do cavalo zumbi");
            SaddleUndeadHorse.Name.Russian("Седло Лошади Нежити");
            SaddleUndeadHorse.Name.Spanish("Silla de montar de caballo no muerto");
            SaddleUndeadHorse.Name.Swedish("Undead häst sadel");
            SaddleUndeadHorse.Description.Chinese("用来骑奥丁芒特的亡灵马的马鞍");
            SaddleUndeadHorse.Description.Danish("Sadel bruges til at ride OdinMounts udøde heste");
            SaddleUndeadHorse.Description.English("Saddle used to ride OdinMount's Undead Horses");
            SaddleUndeadHorse.Description.French("Selle utilisée pour monter les chevaux morts-vivants d’OdinMount");
            SaddleUndeadHorse.Description.German("Sattel, mit dem die untoten Pferde von OdinMount geritten wurden");
            SaddleUndeadHorse.Description.Icelandic("Hnakkur var vanur að ríða Ódauðum hestum Óðinsfjalls");
            SaddleUndeadHorse.Description.Italian("Sella usata per cavalcare i cavalli non morti di OdinMount");
            SaddleUndeadHorse.Description.Norwegian("Sal pleide å ri OdinMount's Undead Horses");
            SaddleUndeadHorse.Description.Polish("Siodło używane do jazdy na Nieumarłych Koniach OdynaMounta");
            SaddleUndeadHorse.Description.Portuguese_Brazilian("Sela usada para montar os cavalos zumbis de OdinMount");
            SaddleUndeadHorse.Description.Russian("Седло раньше ездило верхом на лошадях-нежити ОдинМаунта");
            SaddleUndeadHorse.Description.Spanish("Silla de montar utilizada para montar los caballos no muertos de OdinMount");
            SaddleUndeadHorse.Description.Swedish("Sadel som används för att rida på OdinMounts odöda hästar");
            SaddleUndeadHorse.Configurable = Configurability.Disabled;


            // --------- Crafting station  -------------

            BuildPiece? Piece_LifeEssenceCollector =
                new BuildPiece("mar_odinmounts", "VitalEssenceCollector");
            // Crafting.Set(Forge) makes the forge the station required to build the collector.
            // Category.Set puts the collector in the Crafting category of the build menu. The full
            // name PieceManager.CraftingTable is needed because the file's using alias makes a
            // bare CraftingTable mean ItemManager.CraftingTable.
            Piece_LifeEssenceCollector.Crafting.Set(PieceManager.CraftingTable.Forge);
            Piece_LifeEssenceCollector.Category.Set(BuildPieceCategory.Crafting);
            // The piece's prefab is "VitalEssenceCollector", while its display names speak of life
            // essence. Lookups use the prefab string, not these names.
            Piece_LifeEssenceCollector.Name.Chinese("生命精华收集器");
            Piece_LifeEssenceCollector.Name.Danish("Livets Essens Samler");
            Piece_LifeEssenceCollector.Name.English("Life Essence Collector");
            Piece_LifeEssenceCollector.Name.French("Collecteur d’Essence de Vie");
            Piece_LifeEssenceCollector.Name.German("Sammler der Lebensessenz");
            Piece_LifeEssenceCollector.Name.Icelandic("Safnari Lífsins Kjarna");
            Piece_LifeEssenceCollector.Name.Italian("Collettore dell’Essenza della Vita");
            Piece_LifeEssenceCollector.Name.Norwegian("Samler av Livets Essens");
            Piece_LifeEssenceCollector.Name.Polish("Kolektor Esencji Życia");
            Piece_LifeEssenceCollector.Name.Portuguese_Brazilian("Coletor de Essência da Vida");
            Piece_LifeEssenceCollector.Name.Russian("Коллектор Сущности Жизни");
            Piece_LifeEssenceCollector.Name.Spanish("Colector de la Esencia de la Vida");
            Piece_LifeEssenceCollector.Name.Swedish("Samlare av Livets Essens");
            Piece_LifeEssenceCollector.Description.Chinese("从任何（原版）战利品中提取灵魂，并创造生命精华");
            Piece_LifeEssenceCollector.Description.Danish("Udvinder sjælen fra ethvert (vanilla) trofæ og skaber Livets Essens.");
            Piece_LifeEssenceCollector.Description.English("Extracts the soul from any (vanilla) trophy and creates the Essence of Life.");
            Piece_LifeEssenceCollector.Description.French("Extrait l’âme de tout trophée (vanilla) et crée l’Essence de Vie.");
            Piece_LifeEssenceCollector.Description.German("Entzieht die Seele aus jeder (Vanilla-)Trophäe und erschafft die Essenz des Lebens.");
            Piece_LifeEssenceCollector.Description.Icelandic("Dregur sál úr hverju (vanilla) trofæ og skapar Lífsins Kjarnann.");
            Piece_LifeEssenceCollector.Description.Italian("Estrae l’anima da qualsiasi trofeo (vanilla) e crea l’Essenza della Vita.");
            Piece_LifeEssenceCollector.Description.Norwegian("Utvinner sjelen fra ethvert (vanilla) trofé og skaper Livets Essens.");
            Piece_LifeEssenceCollector.Description.Polish("Wydobywa duszę z każdego trofeum (vanilla) i tworzy Esencję Życia.");
            Piece_LifeEssenceCollector.Description.Portuguese_Brazilian("Extrai a alma de qualquer troféu (vanilla) e cria a Essência da Vida.");
            Piece_LifeEssenceCollector.Description.Russian("Извлекает душу из любого (vanilla) трофея и создаёт Сущность Жизни.");
            Piece_LifeEssenceCollector.Description.Spanish("Extrae el alma de cualquier trofeo (vanilla) y crea la Esencia de la Vida.");
            Piece_LifeEssenceCollector.Description.Swedish("Utvinner själen från vilken (vanilla) trofé som helst och skapar Livets Essens.");

            // For PieceManager, the bool after each amount marks the material as recovered when
            // the piece is removed. Building one collector uses 10 Copper, 4 Tin, 10 Coal and 2
            // SurtlingCore.
            Piece_LifeEssenceCollector.RequiredItems.Add("Copper", 10, true);
            Piece_LifeEssenceCollector.RequiredItems.Add("Tin", 4, true);
            Piece_LifeEssenceCollector.RequiredItems.Add("Coal", 10, true);
            Piece_LifeEssenceCollector.RequiredItems.Add("SurtlingCore", 2, true);

            // Like the three elephants, the collector prefab is handed to MaterialReplacer with
            // UseUnityShader. This happens after its names and materials are set.
            MaterialReplacer.RegisterGameObjectForShaderSwap(Piece_LifeEssenceCollector.Prefab,
                MaterialReplacer.ShaderType.UseUnityShader);


            ///--------------------Prefabs ---------------------///


            GameObject? OM_CreatureFireRAG = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_CreatureFireRAG");
            // Together with the fire entry just above, this registers seven prefabs named after
            // the small creatures and the horses with a "RAG" suffix and no underscore. Each
            // string must match its bundle asset exactly.
            GameObject? OM_CreatureIceRAG = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_CreatureIceRAG");
            GameObject? OM_CreatureToxicRAG = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_CreatureToxicRAG");
            GameObject? OM_UndeadHorse_ToxicRAG = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_UndeadHorse_ToxicRAG");
            GameObject? OM_UndeadHorse_FireRAG = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_UndeadHorse_FireRAG");
            GameObject? OM_UndeadHorse_IceRAG = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_UndeadHorse_IceRAG");
            GameObject? OM_UndeadHorse_RottenRAG = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_UndeadHorse_RottenRAG");

            // The attack prefabs come in pairs: elephant bite and stomp, then Attack1 and Attack2
            // for fire, ice and toxic, then 1 and 2 for each of the four horses, 16 in all. Their
            // names are the strings the creature prefabs must use to find them.
            GameObject? atk_elephant_bite = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "atk_elephant_bite_odinmounts");
            GameObject? atk_elephant_stomp = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "atk_elephant_stomp_odinmounts");

            GameObject? CreatureFire_Attack1 = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "CreatureFire_Attack1");
            GameObject? CreatureFire_Attack2 = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "CreatureFire_Attack2");

            GameObject? CreatureIce_Attack1 = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "CreatureIce_Attack1");
            GameObject? CreatureIce_Attack2 = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "CreatureIce_Attack2");

            GameObject? CreatureToxic_Attack1 = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "CreatureToxic_Attack1");
            GameObject? CreatureToxic_Attack2 = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "CreatureToxic_Attack2");

            GameObject? OM_atk_undeadhorsefire_odinmounts1 = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_atk_undeadhorsefire_odinmounts1");
            GameObject? OM_atk_undeadhorsefire_odinmounts2 = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_atk_undeadhorsefire_odinmounts2");

            GameObject? OM_atk_undeadhorsetoxic_odinmounts1 = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_atk_undeadhorsetoxic_odinmounts1");
            GameObject? OM_atk_undeadhorsetoxic_odinmounts2 = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_atk_undeadhorsetoxic_odinmounts2");

            GameObject? OM_atk_undeadhorseice_odinmounts1 = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_atk_undeadhorseice_odinmounts1");
            GameObject? OM_atk_undeadhorseice_odinmounts2 = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_atk_undeadhorseice_odinmounts2");

            GameObject? OM_atk_undeadhorserotten_odinmounts1 = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_atk_undeadhorserotten_odinmounts1");
            GameObject? OM_atk_undeadhorserotten_odinmounts2 = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_atk_undeadhorserotten_odinmounts2");

            // Two horse sound prefabs, registered under their names so assets that refer to them
            // by name can find them.
            GameObject? sfx_undeadhorse_attack = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "sfx_undeadhorse_attack");
            GameObject? sfx_undeadhorse_eat = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "sfx_undeadhorse_eat");

            // These local names drop the "_odinmounts" suffix, but the registered asset names keep
            // it. The game finds a prefab by the registered string, not by the variable.
            GameObject? fx_backstab = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "fx_backstab_odinmounts");
            GameObject? fx_crit = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "fx_crit_odinmounts");
            GameObject? fx_pet = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "fx_pet_odinmounts");
            GameObject? fx_tamed = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "fx_tamed_odinmounts");

            // Thirteen visual effect prefabs. All but the ground slam carry the "_odinmounts"
            // suffix in their asset names.
            GameObject? vfx_birth = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "vfx_birth_odinmounts");
            GameObject? vfx_corpse_big = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "vfx_corpse_big_odinmounts");
            GameObject? vfx_corpse_mini = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "vfx_corpse_mini_odinmounts");
            GameObject? vfx_corpse_small = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "vfx_corpse_small_odinmounts");
            GameObject? vfx_death = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "vfx_death_odinmounts");
            GameObject? vfx_elephant_groundslam = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "vfx_elephant_groundslam");
            GameObject? vfx_hit = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "vfx_hit_odinmounts");
            GameObject? vfx_HitSparks = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "vfx_HitSparks_odinmounts");
            GameObject? vfx_love = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "vfx_love_odinmounts");
            GameObject? vfx_SawDust = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "vfx_SawDust_odinmounts");
            GameObject? vfx_soothed = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "vfx_soothed_odinmounts");
            GameObject? vfx_wsurface_medium = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "vfx_wsurface_medium_odinmounts");
            GameObject? vfx_wsurface_small = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "vfx_wsurface_small_odinmounts");

            // Five sound prefabs for the creature family: attack, attack hit, die, hit and idle.
            GameObject? OM_sfx_creature_attack = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_sfx_creature_attack");
            GameObject? OM_sfx_creature_attack_hit = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_sfx_creature_attack_hit");
            GameObject? OM_sfx_creature_die = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_sfx_creature_die");
            GameObject? OM_sfx_creature_hit = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_sfx_creature_hit");
            GameObject? OM_sfx_creature_idle = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_sfx_creature_idle");

            // The elephant's death effect and six elephant sound prefabs.
            GameObject? fx_elephant_death = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "fx_elephant_death");
            GameObject? OM_sfx_elephant_attack = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_sfx_elephant_attack");
            GameObject? OM_sfx_elephant_attack_hit = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_sfx_elephant_attack_hit");
            GameObject? OM_sfx_elephant_attack_stomp = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_sfx_elephant_attack_stomp");
            GameObject? OM_sfx_elephant_idle = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_sfx_elephant_idle");
            GameObject? OM_sfx_elephant_rock_destroyed = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_sfx_elephant_rock_destroyed");
            GameObject? OM_sfx_elephant_tromba = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "OM_sfx_elephant_tromba");

            // Wood build, destroy and place effects, used by the build piece's assets.
            GameObject? sfx_build_hammer_wood = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "sfx_build_hammer_wood_odinmounts");
            GameObject? sfx_wood_destroyed = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "sfx_wood_destroyed_odinmounts");
            GameObject? vfx_Place_wood = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "vfx_Place_wood_odinmounts");

            // Metal blocked and metal hammer sounds, registered the same way.
            GameObject? sfx_metal_blocked = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "sfx_metal_blocked_odinmounts");
            GameObject? sfx_build_hammer_metal = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "sfx_build_hammer_metal_odinmounts");

            //-------items---------------

            GameObject? CreatureBags = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "CreatureBags");
            // Together with CreatureBags above, these three prefabs are registered as plain
            // prefabs, not as Item definitions. ItemManager gives them no names, recipes or config
            // here.
            GameObject? ElephantCrate = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "ElephantCrate");
            GameObject? HorseBags = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "HorseBags");


            //-------------------extra effects used ---------------------

            GameObject? vfx_spawn_mount_odinmouns = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "vfx_spawn_mount_odinmouns");
            // Chest and oven open and close effects, like the spawn effect above, are only
            // registered. Nothing in this class instantiates them.
            GameObject? chest_close = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "chest_close_odinmounts");
            GameObject? chest_open = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "chest_open_odinmounts");
            GameObject? sfx_oven_close = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "sfx_oven_close_odinmounts");
            GameObject? sfx_oven_open = ItemManager.PrefabManager.RegisterPrefab("mar_odinmounts", "sfx_oven_open_odinmounts");

            // Starts the watcher only after all registration has finished. A config reload caused
            // by a file change can happen only from this point on.
            SetupWatcher();
             // PatchAll scans this assembly for [HarmonyPatch] classes, including the nested
             // DebugLogPatch, and applies them under the ModGUID id. Debug.Log calls made before
             // this point are not filtered.
             _harmony.PatchAll();
             // --------------------------------------- (end of awake)
        }

        /// <summary>
        /// Patches the UnityEngine.Debug.Log overload that takes one object. The typeof(object)
        /// argument selects that single-parameter overload, so the overload that also takes a
        /// context Object is not patched.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        [HarmonyPatch(typeof(UnityEngine.Debug), nameof(UnityEngine.Debug.Log), typeof(object))]
        public static class DebugLogPatch
        {
            /// <summary>
            /// In Harmony, a bool prefix that returns false skips the original method. A message
            /// whose text contains "PlatformUserID" is therefore never written, and any other
            /// message is written normally. For example, "user PlatformUserID set" returns false
            /// and is dropped, while "player joined" returns true and is logged.
            /// </summary>
            private static bool Prefix(ref object message)
            {
                // A null message, or one whose ToString returns null, becomes the empty string.
                // That string cannot contain the marker, so it is logged as usual. The ref
                // parameter is never reassigned, so the original receives the message unchanged.
                var msg = message?.ToString() ?? string.Empty;

                // string.Contains with a string argument is ordinal and case-sensitive. A message
                // containing only "platformuserid" in lower case still reaches the log.
                return !msg.Contains("PlatformUserID");
            }
        }
        
        /// <summary>
        /// Unity calls OnDestroy when the plugin object is destroyed. Saving writes the current
        /// values of all entries bound through Config back to the file.
        /// </summary>
        private void OnDestroy()
        {
            Config.Save();
        }

        /// <summary>
        /// Watches only files named ConfigFileName in BepInEx's config folder. Changed, Created and
        /// Renamed all lead to ReadConfigValues. Deleted is not subscribed, so removing the file
        /// triggers nothing.
        /// </summary>
        private void SetupWatcher()
        {
            // The chained assignment stores the watcher in the field, which keeps it reachable for
            // as long as the plugin lives, and in a local for the setup that follows.
            FileSystemWatcher watcher = _watcher = new FileSystemWatcher(BepInEx.Paths.ConfigPath, ConfigFileName);
            watcher.Changed += ReadConfigValues;
            watcher.Created += ReadConfigValues;
            watcher.Renamed += ReadConfigValues;
            // A file with the same name in a subfolder also raises events. ReadConfigValues
            // ignores the event arguments, so it still reloads the top-level file.
            watcher.IncludeSubdirectories = true;
            // BepInEx's ThreadingHelper object marshals the watcher events onto its synchronized
            // thread. Config.Reload then runs there instead of on a thread-pool thread.
            watcher.SynchronizingObject = ThreadingHelper.SynchronizingObject;
            // Enabled last, so no event can fire before the handlers and the synchronizing object
            // are in place.
            watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Neither sender nor e is read, so every event leads to the same reload of
        /// ConfigFileFullPath. One save in an editor can raise several Changed events, each causing
        /// its own reload.
        /// </summary>
        private void ReadConfigValues(object sender, FileSystemEventArgs e)
        {
            // If the file is missing, for example after a rename away from this name, the method
            // returns and bound entries keep their current values.
            if (!File.Exists(ConfigFileFullPath)) return;
            try
            {
                OdinMountsLog.LogDebug("ReadConfigValues called");
                // Config.Reload rereads the file and updates the bound entries. Any exception it
                // throws lands in the catch block, which logs two errors and returns without
                // rethrowing, so the watcher keeps running.
                Config.Reload();
            }
            catch
            {
                OdinMountsLog.LogError(
                    $"There was an issue loading your {ConfigFileName}");
                OdinMountsLog.LogError("Please check your config entries for spelling and format!");
            }
        }

        

        /// <summary>
        /// Every config entry in this class is created through this method. It extends the
        /// description, binds the entry to BepInEx's Config and registers it with the static
        /// ConfigSync in one step.
        /// </summary>
        private ConfigEntry<T> config<T>(string group, string name, T value, ConfigDescription description,
            bool synchronizedSetting = true)
        {
            // The suffix depends only on synchronizedSetting, and AcceptableValues and Tags are
            // carried over unchanged. For example, the description "Force Server Config" with
            // synchronizedSetting true becomes "Force Server Config [Synced with Server]", and
            // with false it becomes "Force Server Config [Not Synced with Server]".
            ConfigDescription extendedDescription =
                new(
                    description.Description +
                    (synchronizedSetting ? " [Synced with Server]" : " [Not Synced with Server]"),
                    description.AcceptableValues, description.Tags);
            // Bind uses the group and name as the key. If the file already holds a value for that
            // key, the entry takes it; otherwise value becomes the default.
            ConfigEntry<T> configEntry = Config.Bind(group, name, value, extendedDescription);

            // Every entry is added to ConfigSync, including entries with synchronizedSetting
            // false. SynchronizedConfig then decides whether ServerSync pushes the server's value
            // to clients for this entry.
            SyncedConfigEntry<T> syncedConfigEntry = ConfigSync.AddConfigEntry(configEntry);
            syncedConfigEntry.SynchronizedConfig = synchronizedSetting;

            return configEntry;
        }

        /// <summary>
        /// Wraps a plain string in a ConfigDescription with no acceptable values and no tags, then
        /// forwards to the overload above. Awake uses this overload.
        /// </summary>
        private ConfigEntry<T>
            config<T>(string group, string name, T value, string description, bool synchronizedSetting = true)
        {
            return config(group, name, value, new ConfigDescription(description), synchronizedSetting);
        }


        /// <summary>
        /// Walks ZDOMan.instance.m_objectsBySector list by list and counts the ZDOs whose prefab
        /// hash equals prefabHash. ZDOMan.instance must already exist, so a world has to be
        /// running. Example: lists [A, B, A], null and [B], asked for A's hash, give 2.
        /// </summary>
        private static int CountPrefabZDOs(int prefabHash)
        {
            int count = 0;
            foreach (List<ZDO> zdoList in ZDOMan.instance.m_objectsBySector)
            {
                // Sector slots without objects can be null, so they are skipped instead of being
                // dereferenced.
                if (zdoList == null)
                    continue;
                for (int index = 0; index < zdoList.Count; ++index)
                {
                    ZDO zdo = zdoList[index];
                    // The comparison is by hash only. Two prefabs whose names hash to the same int
                    // would both be counted.
                    if (zdo.GetPrefab() == prefabHash)
                    {
                        ++count;
                    }
                }
            }

            // Returns 0 when no list holds a match, including when every list is null or empty.
            return count;
        }

        /// <summary>
        /// This counts matching ZDOs the same way as CountPrefabZDOs. Example: three sectors holding
        /// 2, 0 and 1 ZDOs with the hash give 3.
        /// </summary>
        private static int GetPrefabCount(int prefabHash)
        {
            int count = 0;
            foreach (List<ZDO> zdoList in ZDOMan.instance.m_objectsBySector)
            {
                // Null sector lists are skipped here, the same as in CountPrefabZDOs.
                if (zdoList == null)
                    continue;
                for (int index = 0; index < zdoList.Count; ++index)
                {
                    ZDO zdo = zdoList[index];
                    // Each ZDO is matched on its prefab hash alone.
                    if (zdo.GetPrefab() == prefabHash)
                    {
                        ++count;
                    }
                }
            }

            return count;
        }
    }
}
