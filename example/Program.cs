// The start: does the plug-in loader's part, as the game does at start, and prints what the mods registered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx;
using Jotunn.Entities;
using Jotunn.Managers;
using Jotunn.Utils;

public static class Program
{
    /// <summary>
    /// Each name is also a file name: the mod is loaded from that name plus .dll beside the
    /// program, and the mods run in this order, so their items reach ItemManager in this order.
    /// </summary>
    public static readonly string[] Mods = { "BongLantern", "SampleSword", "GuitarAxe", "CatBall" };

    /// <summary>
    /// Assembly.LoadFrom throws when a listed dll is missing, so all four must sit in the output
    /// folder.
    /// </summary>
    public static List<BaseUnityPlugin> LoadAll() =>
        Mods.SelectMany(mod => Load(Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, mod + ".dll")))).ToList();

    // Creates every plug-in type of the assembly and calls its Awake.
    public static List<BaseUnityPlugin> Load(Assembly assembly) =>
        assembly.GetTypes().Where(type => type.IsSubclassOf(typeof(BaseUnityPlugin)) && type.IsDefined(typeof(BepInPlugin))).Select(type =>
        {
            var plugin = (BaseUnityPlugin)Activator.CreateInstance(type, true);
            // Awake must be a non-public instance method, or GetMethod gives null and the call
            // throws; the mod registers its items during this call.
            type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, null);
            return plugin;
        }).ToList();

    /// <summary>
    /// Prints the prefab name, then the shared name and the quoted description, as in GuitarAxe:
    /// GuitarAxe, "The axiest of axes".
    /// </summary>
    public static string Describe(CustomItem item) =>
        $"{item.ItemPrefab.name}: {item.ItemDrop.m_itemData.m_shared.m_name}, \"{item.ItemDrop.m_itemData.m_shared.m_description}\"";

    /// <summary>
    /// Each requirement shows its item, amount and per-level amount, so Resin with 25 and 10 prints
    /// Resin 25 (+10).
    /// </summary>
    public static string Describe(CustomRecipe recipe) =>
        $"{recipe.Config.Amount} {recipe.Config.Item} at {recipe.Config.CraftingStation} level {recipe.Config.MinStationLevel}, repaired at {recipe.Config.RepairStation}: " +
        string.Join(", ", recipe.Config.Requirements.Select(r => $"{r.Item} {r.Amount} (+{r.AmountPerLevel})"));

    static void Main()
    {
        // LoadAll runs every Awake before the first line is printed, so both ItemManager lists are
        // already complete when they are listed.
        foreach (var plugin in LoadAll())
        {
            var info = plugin.GetType().GetCustomAttribute<BepInPlugin>();
            Console.WriteLine($"plugin {info.Name} {info.Version}");
        }
        ItemManager.Instance.Items.ForEach(item => Console.WriteLine("item " + Describe(item)));
        ItemManager.Instance.Recipes.ForEach(recipe => Console.WriteLine("recipe " + Describe(recipe)));
        Console.WriteLine("bone reorder: " + (BoneReorder.Applied ? "on" : "off"));
    }
}
