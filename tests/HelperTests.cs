using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HelperTests
{
    [Fact]
    public void GetEnemyForLevelPicksFromTheLevelsListAndTheBossLast()
    {
        Engine.Reset();
        EnemyArea area = new GameObject("EnemyArea").AddComponent<EnemyArea>();
        area.level1 = new List<GameObject> { new GameObject("a"), new GameObject("b") };
        area.level2 = new List<GameObject> { new GameObject("c"), new GameObject("d") };
        area.level3 = new List<GameObject> { new GameObject("e"), new GameObject("f"), new GameObject("boss") };

        // Stage 3 of level 3 must give the last entry, the boss, while other stages there pick
        // only from the first two.
        Assert.Same(area.level3[2], area.GetEnemyForLevel(3, 3));
        // Fifty rounds with the stages cycling make a wrong random pick likely to show up.
        for (int i = 0; i < 50; i++)
        {
            Assert.Contains(area.GetEnemyForLevel(1, 1 + i % 3), area.level1);
            Assert.Contains(area.GetEnemyForLevel(2, 1 + i % 3), area.level2);
            Assert.Contains(area.GetEnemyForLevel(3, 1 + i % 2), area.level3.Take(2));
        }
        // Levels outside 1 to 3 give null.
        Assert.Null(area.GetEnemyForLevel(0, 1));
        Assert.Null(area.GetEnemyForLevel(4, 1));
    }

    [Fact]
    public void EachEnemyNameHasItsOwnTwoAttacks()
    {
        string[] names = { "Lawnmower", "Chainsaw", "Fridge", "Leafblower", "Microwave", "Vacuum", "Waterhose", "MeanMachine", "Generator", "Mixer", "Cables" };
        List<List<Attack>> attacks = names.Select(EnemyAttackHelper.GetAttackForString).ToList();

        Assert.All(attacks, a => Assert.Equal(2, a.Count));
        // Every line must be distinct: 11 names with 2 attacks each give 22 lines, and 22 / 2 =
        // 11.
        Assert.Equal(names.Length, attacks.SelectMany(a => a).Select(a => a.AttackLine).Distinct().Count() / 2);
        // A name not in the table gives null, not an empty list.
        Assert.Null(EnemyAttackHelper.GetAttackForString("Toaster"));
    }

    [Fact]
    public void GetRandomItemAlwaysGivesACatalogueItem()
    {
        List<Item> catalogue = ItemHelper.CommonItems.Concat(ItemHelper.UncommonItems).Concat(ItemHelper.LegendaryItems).Concat(ItemHelper.UniquesItems).ToList();
        for (int i = 0; i < 200; i++)
        {
            Assert.Contains(ItemHelper.GetRandomItem(), catalogue);
        }
    }
}
