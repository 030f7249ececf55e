/*
 * Loads an asset bundle embedded in this assembly when the plugin starts, takes one weapon prefab
 * from it, and registers that prefab with Jotunn's item manager as an item crafted and repaired at
 * the forge. The bundle is kept in a static field so it stays reachable after Awake returns.
 */
using BepInEx;
using Jotunn.Entities;
using Jotunn.Utils;
using Jotunn.Configs;
using System.Reflection;
using UnityEngine;
using Jotunn.Managers;

namespace SampleSword
{
    /// <summary>
    /// Jotunn only compares this mod between peers when it is installed, and the comparison is
    /// limited to the major part of PluginVersion.
    /// </summary>
    [NetworkCompatibilityAttribute(Jotunn.Utils.CompatibilityLevel.OnlySyncWhenInstalled, Jotunn.Utils.VersionStrictness.Major)]
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [BepInDependency(Jotunn.Main.ModGuid)]

    internal class ModItemClass : BaseUnityPlugin
    {
        public const string PluginGUID = "zzzGARVITOR_IronBarInValheim";
        public const string PluginName = "IronBarInValheim";
        public const string PluginVersion = "0.0.1";

        public const string AssetBundleName = "ironbarinvalheim";
        public static AssetBundle TargetAssetBundle;

        public const string PrefabName = "M150WeaponsIronbar";
        public const string TargetItemNameId = "$garvitor_weapon_ironbar_name_id";

        public const string CraftingStationPrefabName = "forge";
        public const int CraftingStationLevel = 1;

        private void Awake()
        {
            TargetAssetBundle = AssetUtils.LoadAssetBundleFromResources(
                AssetBundleName, Assembly.GetExecutingAssembly()
            );

            GameObject prefabReference = TargetAssetBundle.LoadAsset<GameObject>(PrefabName);

            // With fixReference set, Jotunn resolves placeholder references in the prefab to game
            // assets. A first craft costs 18 Iron, 3 Raspberry and 3 Blueberries, and each upgrade
            // adds 5, 1 and 1.
            CustomItem itemToAdd = new CustomItem(
                prefabReference, fixReference: true,
                new ItemConfig()
                {
                    Amount = 1,

                    Name = TargetItemNameId,
                    Enabled = true,

                    CraftingStation = CraftingStationPrefabName,
                    RepairStation = CraftingStationPrefabName,
                    MinStationLevel = CraftingStationLevel,
                    Requirements = new[]
                    {
                        new RequirementConfig() { Item = "Iron", Amount = 18, AmountPerLevel = 5 },
                        new RequirementConfig() { Item = "Raspberry", Amount = 3, AmountPerLevel = 1 },
                        new RequirementConfig() { Item = "Blueberries", Amount = 3, AmountPerLevel = 1 }
                    }
                }
            );

            // The item manager takes over the item from here and adds it to the game's item
            // database.
            ItemManager.Instance.AddItem(itemToAdd);
        }
    }
}
