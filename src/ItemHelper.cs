/*
 * Keeps four static lists of every item and draws one item at random. The static constructor fills
 * the lists once. GetRandomItem then rolls an Id and searches the lists in the order Common,
 * Uncommon, Legendary, Uniques until one of them holds it. The roll is uniform over Ids, so every
 * item is equally likely and the list an item sits in does not weight the draw. Returned items are
 * the list entries themselves, so any change to one is seen by every later draw of it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ItemHelper
{
    /// <summary>
    /// The lists are public and mutable, so adding or removing entries changes what GetRandomItem
    /// can return.
    /// </summary>
    public static List<Item> CommonItems;
    public static List<Item> UncommonItems;
    public static List<Item> LegendaryItems;
    /// <summary>
    /// Holds Ids 16 and 17, both non-stackable.
    /// </summary>
    public static List<Item> UniquesItems;

    /// <summary>
    /// Ids 0 to 19 each appear exactly once across the four lists, not in list order; for example,
    /// Id 6 sits among the uncommon entries and Id 7 among the common ones.
    /// </summary>
    static ItemHelper() {
        CommonItems = new List<Item> {
            new Item { Id = 0, Name = "Scratch Tree", Description = "\"scratchies\"", Longtext = "adds a small bleeding chance to your attacks", Icon = "item_scratch_tree", Stackable = true, Rarity = "common"},
            new Item { Id = 1, Name = "Dry food", Description = "not yum yum", Longtext = "adds a small damage increase", Icon = "item_dry_food", Stackable = true, Rarity = "common"},
            new Item { Id = 2, Name = "Bones", Description = "maybe yours, maybe mine, who knows, who cares?", Longtext = "your crit area gets increased", Icon = "item_bones", Stackable = true, Rarity = "common"},
            new Item { Id = 3, Name = "Claw Sharpener", Description = "for your manicure", Longtext = "your crits deal 20% more damage", Icon = "item_claw_sharpener", Stackable = true, Rarity = "common"},
            new Item { Id = 4, Name = "Wet food", Description = "yum yum", Longtext = "adds a small maximum health boost", Icon = "item_wet_food", Stackable = true, Rarity = "common"},
            new Item { Id = 5, Name = "Chewing Toy", Description = "chewy", Longtext = "adds a small amount of lifesteal to your attacks", Icon = "item_chewing_toy", Stackable = true, Rarity = "common"},
            new Item { Id = 7, Name = "Toy Mouse", Description = "it wont die :c", Longtext = "adds a small chance to attack twice", Icon = "item_toy_mouse", Stackable = true, Rarity = "common"},
        };

        UncommonItems = new List<Item> {
            new Item { Id = 6, Name = "Laserpointer", Description = "usefull for getting helicopters down to earth", Longtext = "adds a small damage over time effect", Icon = "item_laserpointer", Stackable = true, Rarity = "uncommon"},
            new Item { Id = 8, Name = "Needles", Description = "Adds spice to your boxing gloves", Longtext = "adds a medium damage boost", Icon = "item_needles", Stackable = true, Rarity = "uncommon"},
            new Item { Id = 9, Name = "Real Mouse", Description = "it will die c:", Longtext = "adds a medium chance to attack twice", Icon = "item_real_mouse", Stackable = true, Rarity = "uncommon"},
            new Item { Id = 10, Name = "Pointy Teeth", Description = "originated from transilvania", Longtext = "adds a medium amount of lifesteal to your attacks", Icon = "item_pointy_teeth", Stackable = true, Rarity = "uncommon"},
            new Item { Id = 11, Name = "Favorite Blanket", Description = "comfy", Longtext = "adds a automatic dodge chance", Icon = "item_favorite_blanket", Stackable = true, Rarity = "uncommon"},
            new Item { Id = 13, Name = "Bloody Bandaid", Description = "gives me the itches and probably 5 diseases aswell", Longtext = "adds a medium health up", Icon = "item_bloody_bandaid", Stackable = true, Rarity = "legendary"},
            new Item { Id = 19, Name = "Catnip", Description = "am i trippin or is this dragon really here", Longtext = "your window for an successful attack gets increased", Icon = "item_catnip", Stackable = true, Rarity = "legendary"},
        };

        LegendaryItems = new List<Item> {
            new Item { Id = 12, Name = "Fish", Description = "touchy da fish", Longtext = "adds a fish attack", Icon = "item_fish", Stackable = false, Rarity = "legendary"},
            new Item { Id = 14, Name = "Schroedingers Box", Description = "yep it is dead... OR IS IT?!?!", Longtext = "adds a 50% chance to get revived on death", Icon = "item_schroedingers_box", Stackable = false, Rarity = "legendary"},
            new Item { Id = 15, Name = "Short Knife", Description = "quite handy in london", Longtext = "adds a high chance for bleeding damage to your attacks", Icon = "item_short_knife", Stackable = false, Rarity = "legendary"},
            new Item { Id = 18, Name = "Kanomi Nip", Description = "kanomi code", Longtext = "up up down down left right left right a b", Icon = "item_kanomi_nip", Stackable = false, Rarity = "legendary"},
        };

        UniquesItems = new List<Item> {
            new Item { Id = 16, Name = "Turret Mouse", Description = "dont play with your food, let it work for you", Longtext = "adds medium damage over time and medium chance to attack twice", Icon = "item_turret_mouse", Stackable = false, Rarity = "unique"},
            new Item { Id = 17, Name = "Vampirism", Description = "now im sparkly in the sun call me edward #TeamEdward", Longtext = "adds strong lifesteal to your attacks", Icon = "item_vampirism", Stackable = false, Rarity = "unique"},
        };
    }
    internal static Item GetRandomItem()
    {
        // Max is exclusive, so the roll is one of the twenty Ids 0 to 19, each with a 1 in 20
        // chance; for example, a roll of 13 misses the common list and is found among the uncommon
        // entries.
        int random = UnityEngine.Random.Range(0, 20);

        // List.Find returns null when no entry matches, which is why each search is followed by a
        // null check.
        var res = CommonItems.Find(i => i.Id == random);

        if(res != null) { return res; };

        res = UncommonItems.Find(i => i.Id == random);

        if (res != null) { return res; };

        res = LegendaryItems.Find(i => i.Id == random);

        if (res != null) { return res; };

        res = UniquesItems.Find(i => i.Id == random);

        // With the lists as filled above, every roll finds an item, so null comes back only if
        // entries are removed or their Ids are changed.
        return res;
    }
}
