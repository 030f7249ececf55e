/*
 * Registers a craftable ball item with Jotunn when the plugin starts. Awake loads an asset bundle
 * embedded in this assembly into the ball field, then Ball takes a prefab from it named after the
 * plugin and registers it as a workbench recipe.
 */
using BepInEx;
using Jotunn;
using Jotunn.Entities;
using Jotunn.Managers;
using Jotunn.Utils;
using Jotunn.Configs;
using System.Reflection;
using UnityEngine;
using Logger = Jotunn.Logger;

namespace CatBall
{
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [BepInDependency(Jotunn.Main.ModGuid)]
    [NetworkCompatibility(CompatibilityLevel.EveryoneMustHaveMod, VersionStrictness.Minor)]
    internal partial class Catball : BaseUnityPlugin
    {
        private void Awake()
        {
            LoadAssets();
            // Must run after LoadAssets, because Ball reads the bundle stored in ball.
            Ball();
        }

        private void LoadAssets()
        {
             ball = AssetUtils.LoadAssetBundleFromResources("ball", Assembly.GetExecutingAssembly());
        }

        private void Ball()
        {
            GameObject ballItem = ball.LoadAsset<GameObject>(PluginName);
            // Crafting yields one ball at the workbench; Amount is the base cost of each
            // requirement, and AmountPerLevel applies to quality upgrades.
            CustomItem ballCustomItem = new CustomItem(ballItem, false, new ItemConfig
            {
                Name = PluginName,
                Amount = 1,
                CraftingStation = "piece_workbench",
                Requirements = new RequirementConfig[]
                {
                    new RequirementConfig { Item = "LeatherScraps", Amount = 40, AmountPerLevel = 10 },
                    new RequirementConfig { Item = "TrollHide", Amount = 4, AmountPerLevel = 10 },
                    new RequirementConfig { Item = "SurtlingCore", Amount = 2, AmountPerLevel = 10 }
                }
            });
            // Queues the item with Jotunn's item manager for adding to the game.
            ItemManager.Instance.AddItem(ballCustomItem);
        }
    }
}
