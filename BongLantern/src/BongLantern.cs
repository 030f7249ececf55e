/*
 * On plugin start, loads an embedded asset bundle and registers one prefab from it with Jotunn as
 * a craftable item with a workbench recipe.
 */
using BepInEx;
using Jotunn.Entities;
using UnityEngine;
namespace BongLantern
{
    [BepInPlugin("no.odin.plugin.extension.odinsbong", "OdinsBongLantern", "0.0.1")]
    [BepInDependency(Jotunn.Main.ModGuid)]
    internal partial class BongLantern : BaseUnityPlugin
    {
        void Awake()
        {
            // Must run first, because Odinsbong reads the bundle that this call stores in
            // odinsbong.
            LoadAssets();
            Odinsbong();
        }

        private void LoadAssets()
        {
            // Looks up the bundle named odinsbong among this assembly's embedded resources.
            odinsbong = Jotunn.Utils.AssetUtils.LoadAssetBundleFromResources("odinsbong", System.Reflection.Assembly.GetExecutingAssembly());
        }

        private void Odinsbong()
        {
            var Odinsbonglantern = odinsbong.LoadAsset<GameObject>("odinsbonglantern");
            // The recipe yields one item at the workbench for 25 Resin and 10 Crystal.
            var odinsbongCustomItem = new CustomItem(Odinsbonglantern, false, new Jotunn.Configs.ItemConfig
            {
                Name = "Bong Lantern",
                Amount = 1,
                CraftingStation = "piece_workbench",
                Requirements = new Jotunn.Configs.RequirementConfig[]
                {
                     new Jotunn.Configs.RequirementConfig {Item = "Resin", Amount = 25, AmountPerLevel = 10},
                     new Jotunn.Configs.RequirementConfig {Item = "Crystal", Amount = 10, AmountPerLevel = 10},
                 }
            });

            // Passes the item and its recipe to Jotunn's item manager for registration with the
            // game.
            Jotunn.Managers.ItemManager.Instance.AddItem(odinsbongCustomItem);
        }
    }
}
