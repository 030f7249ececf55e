// Small working replacement for the Jotunn modding library, which is not served here: it keeps what
// the mods register, with only the members that the mods, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Jotunn.Configs;
using Jotunn.Entities;
using UnityEngine;

namespace Jotunn
{
    public static class Main
    {
        public const string ModGuid = "Jotunn";
    }

    public static class Logger
    {
        /// <summary>
        /// Writes straight to the console in this stub, unlike Jotunn, which logs through BepInEx;
        /// the tests read the warning from the console.
        /// </summary>
        public static void LogWarning(object data) => Console.WriteLine($"[Warning] {data}");
    }
}

namespace Jotunn.Configs
{
    public class RequirementConfig
    {
        public string Item;
        public int Amount;
        public int AmountPerLevel;
    }

    public class RecipeConfig
    {
        public string Item;
        public int Amount;
        public string CraftingStation;
        public string RepairStation;
        public int MinStationLevel;
        public RequirementConfig[] Requirements;
    }

    public class ItemConfig
    {
        public string Name;
        public bool Enabled;
        public int Amount;
        public string CraftingStation;
        public string RepairStation;
        public int MinStationLevel;
        public RequirementConfig[] Requirements;
    }
}

namespace Jotunn.Entities
{
    public class CustomRecipe
    {
        public CustomRecipe(RecipeConfig recipeConfig) => Config = recipeConfig;

        public RecipeConfig Config { get; }
    }

    public class CustomItem
    {
        // The placeholder prefabs hold no mocked references, so fixReference has nothing to fix.
        public CustomItem(GameObject itemPrefab, bool fixReference) => ItemPrefab = itemPrefab;

        public CustomItem(GameObject itemPrefab, bool fixReference, ItemConfig itemConfig) : this(itemPrefab, fixReference)
        {
            ItemDrop.m_itemData.m_shared.m_name = itemConfig.Name;
            Recipe = new CustomRecipe(new RecipeConfig
            {
                Item = itemPrefab.name,
                Amount = itemConfig.Amount,
                CraftingStation = itemConfig.CraftingStation,
                RepairStation = itemConfig.RepairStation,
                MinStationLevel = itemConfig.MinStationLevel,
                Requirements = itemConfig.Requirements
            });
        }

        public GameObject ItemPrefab { get; }
        public ItemDrop ItemDrop { get; } = new ItemDrop();
        public CustomRecipe Recipe { get; }
    }
}

namespace Jotunn.Managers
{
    public class ItemManager
    {
        public static ItemManager Instance { get; } = new ItemManager();

        public List<CustomItem> Items { get; } = new List<CustomItem>();
        public List<CustomRecipe> Recipes { get; } = new List<CustomRecipe>();

        public void AddItem(CustomItem customItem)
        {
            // Every item is kept here, duplicates too, unlike Jotunn, which refuses an item
            // already added.
            Items.Add(customItem);
            if (customItem.Recipe != null) AddRecipe(customItem.Recipe);
        }

        public void AddRecipe(CustomRecipe customRecipe) => Recipes.Add(customRecipe);
    }
}

namespace Jotunn.Utils
{
    public enum CompatibilityLevel { EveryoneMustHaveMod, OnlySyncWhenInstalled }

    public enum VersionStrictness { Major, Minor }

    [AttributeUsage(AttributeTargets.Class)]
    public class NetworkCompatibilityAttribute : Attribute
    {
        /// <summary>
        /// The arguments are dropped here, while Jotunn's attribute keeps the level and strictness.
        /// </summary>
        public NetworkCompatibilityAttribute(CompatibilityLevel level, VersionStrictness strictness) { }
    }

    public static class AssetUtils
    {
        public static AssetBundle LoadAssetBundleFromResources(string bundleName, Assembly resourceAssembly) =>
            AssetBundle.LoadFromStream(resourceAssembly.GetManifestResourceStream(
                resourceAssembly.GetManifestResourceNames().Single(name => name.EndsWith(bundleName))));
    }

    // The reordering itself happens in the game's renderer when equipment changes, which is not
    // rebuilt: the stand-in records that it was turned on.
    public static class BoneReorder
    {
        public static bool Applied { get; private set; }

        public static void ApplyOnEquipmentChanged() => Applied = true;
    }
}
