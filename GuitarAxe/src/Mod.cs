/*
 * Loads an item prefab from an asset bundle embedded in this assembly's resources and registers it
 * with Jotunn as a craftable item with a forge recipe. It then releases the bundle. Awake runs the
 * two steps in order, and they share the prefab field that the loading step fills. If the prefab
 * is missing, nothing is registered, but the bundle is still released.
 */
using UnityEngine;
using System.Reflection;
using BepInEx;
using Jotunn.Configs;
using Jotunn.Entities;
using Jotunn.Managers;
using Jotunn.Utils;

namespace GuitarAxe
{
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [BepInDependency(Jotunn.Main.ModGuid)]
    internal class Mod : BaseUnityPlugin
    {
        private void Awake()
        {
            // Must run first, because AddMockedItems reads the GuitarAxe field that this call
            // fills.
            LoadAssets();
            AddMockedItems();
        }

        public const string PluginGUID = "GuitarAxe.GuitarAxe";
        public const string PluginName = "GuitarAxe";
        public const string PluginVersion = "1.0.0";
        private AssetBundle GuitarAxeBundle;
        private GameObject GuitarAxe;

        private void LoadAssets()
        {
            GuitarAxeBundle = AssetUtils.LoadAssetBundleFromResources("guitaraxe", Assembly.GetExecutingAssembly());
            GuitarAxe = GuitarAxeBundle.LoadAsset<GameObject>("Assets/CustomItems/GuitarAxe.prefab");
        }
        private void AddMockedItems()
        {
            // Unity's truth test on an object is false for null or destroyed objects, so a failed
            // LoadAsset lands here.
            if (!GuitarAxe)
            {
                Jotunn.Logger.LogWarning($"Failed to load asset from bundle: {GuitarAxeBundle}");
                // Passing false frees the bundle's own data but leaves any already loaded assets
                // alive.
                GuitarAxeBundle.Unload(false);
                return;
            }
            CustomItem guitarAxeItem = new CustomItem(GuitarAxe, true);
            guitarAxeItem.ItemDrop.m_itemData.m_shared.m_name = PluginName;
            guitarAxeItem.ItemDrop.m_itemData.m_shared.m_description = "The axiest of axes";
            ItemManager.Instance.AddItem(guitarAxeItem);

            RecipeConfig recipeConfig = new RecipeConfig();
            recipeConfig.Item = PluginName;
            recipeConfig.Amount = 1;
            recipeConfig.CraftingStation = "forge";
            // The forge must be upgraded to level 5 before this recipe is offered.
            recipeConfig.MinStationLevel = 5;
            recipeConfig.RepairStation = "forge";
            recipeConfig.Requirements = new RequirementConfig[]
            {
                new RequirementConfig() {Item = "FineWood", Amount = 10},
                new RequirementConfig() {Item = "HardAntler", Amount = 10},
                new RequirementConfig() {Item = "BlackMetal", Amount = 10},
                new RequirementConfig() {Item = "LinenThread", Amount = 5}
            };
            var customRecipe = new CustomRecipe(recipeConfig);
            ItemManager.Instance.AddRecipe(customRecipe);
            BoneReorder.ApplyOnEquipmentChanged();
            // Unloading with false keeps the prefab held by the registered item usable after the
            // bundle is released.
            GuitarAxeBundle.Unload(false);
        }
    }
}
