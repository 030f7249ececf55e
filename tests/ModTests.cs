/*
 * Checks what each mod registers by loading all four once, in the static constructor, and
 * comparing Program's Describe strings for the shared ItemManager entries. Registrations pile up
 * in that one singleton for the whole run, so lookups use Single on a name, and the failure test
 * compares counts taken before and after its load. The private GuitarAxeBundle field of a plug-in
 * is read by reflection to see whether its bundle was unloaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx;
using Jotunn.Managers;
using Jotunn.Utils;
using UnityEngine;
using Xunit;

// One class, so that its tests share the one start and run one after another.
public class ModTests
{
    static readonly List<BaseUnityPlugin> Plugins;

    static ModTests() => Plugins = Program.LoadAll();

    /// <summary>
    /// Single throws when no item, or more than one, has that prefab name.
    /// </summary>
    static string Item(string prefab) => Program.Describe(ItemManager.Instance.Items.Single(i => i.ItemPrefab.name == prefab));

    static string Recipe(string item) => Program.Describe(ItemManager.Instance.Recipes.Single(r => r.Config.Item == item));

    static AssetBundle Bundle(BaseUnityPlugin guitarAxe) =>
        (AssetBundle)guitarAxe.GetType().GetField("GuitarAxeBundle", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(guitarAxe);

    [Fact]
    public void BongLanternRegistersItsLanternWithItsRecipe()
    {
        Assert.Equal("odinsbonglantern: Bong Lantern, \"\"", Item("odinsbonglantern"));
        // The empty text after "repaired at" is a recipe without a repair station.
        Assert.Equal("1 odinsbonglantern at piece_workbench level 0, repaired at : Resin 25 (+10), Crystal 10 (+10)", Recipe("odinsbonglantern"));
    }

    [Fact]
    public void SampleSwordRegistersTheIronBarWithItsRecipe()
    {
        Assert.Equal("M150WeaponsIronbar: $garvitor_weapon_ironbar_name_id, \"\"", Item("M150WeaponsIronbar"));
        Assert.Equal("1 M150WeaponsIronbar at forge level 1, repaired at forge: Iron 18 (+5), Raspberry 3 (+1), Blueberries 3 (+1)", Recipe("M150WeaponsIronbar"));
    }

    [Fact]
    public void GuitarAxeRegistersTheAxeAndItsRecipeTurnsBoneReorderOnAndUnloadsTheBundle()
    {
        Assert.Equal("GuitarAxe: GuitarAxe, \"The axiest of axes\"", Item("GuitarAxe"));
        Assert.Equal("1 GuitarAxe at forge level 5, repaired at forge: FineWood 10 (+0), HardAntler 10 (+0), BlackMetal 10 (+0), LinenThread 5 (+0)", Recipe("GuitarAxe"));
        Assert.True(BoneReorder.Applied);
        // A null asset is taken as the sign that the plug-in unloaded its bundle after
        // registering.
        Assert.Null(Bundle(Plugins.Single(p => p.GetType().Name == "Mod")).LoadAsset<GameObject>("Assets/CustomItems/GuitarAxe.prefab"));
    }

    [Fact]
    public void GuitarAxeWithoutItsPrefabWarnsRegistersNothingAndUnloadsTheBundle()
    {
        // Counts are taken first because the static constructor already filled the shared lists.
        int items = ItemManager.Instance.Items.Count, recipes = ItemManager.Instance.Recipes.Count;
        var console = new StringWriter();
        // Logger writes warnings to the console, so redirecting it lets the test read the warning.
        Console.SetOut(console);
        // Loads the plug-in types defined in this test assembly, of which there must be exactly
        // one.
        var guitarAxe = Program.Load(typeof(ModTests).Assembly).Single();
        Assert.Contains("Failed to load asset from bundle", console.ToString());
        Assert.Equal(items, ItemManager.Instance.Items.Count);
        Assert.Equal(recipes, ItemManager.Instance.Recipes.Count);
        Assert.Null(Bundle(guitarAxe).LoadAsset<GameObject>("other"));
    }

    [Fact]
    public void CatBallRegistersTheBallWithItsRecipe()
    {
        Assert.Equal("CatBall: CatBall, \"\"", Item("CatBall"));
        Assert.Equal("1 CatBall at piece_workbench level 0, repaired at : LeatherScraps 40 (+10), TrollHide 4 (+10), SurtlingCore 2 (+10)", Recipe("CatBall"));
    }
}
