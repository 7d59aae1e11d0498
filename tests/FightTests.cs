using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// The fight, through the example's scenes and the real scripts, one fixed frame at a time.
public class FightTests
{
    const float FrameTime = 0.1f;

    static PlayerScript StartGame()
    {
        Engine.Reset();
        UnityEngine.Random.InitState(1);
        Scenes.Start();
        // This frame loads the queued Fight scene, and its sceneLoaded handler spawns the enemy
        // that the tests then find.
        Engine.Frame(FrameTime, "");
        return GameObject.FindFirstObjectByType<PlayerScript>();
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame(FrameTime, "");
    }

    static void WaitForAttack(PlayerScript cat)
    {
        // Waits at most 100 frames, or 10 s, so the assert fails instead of looping forever if no
        // attack comes.
        for (int i = 0; i < 100 && !cat.IsAttacked; i++) Engine.Frame(FrameTime, "");
        Assert.True(cat.IsAttacked);
    }

    static EnemyScript Enemy => GameObject.FindFirstObjectByType<EnemyScript>();

    static string Text(string name) => GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;

    /// <summary>
    /// Finds the damage of whichever of the current enemy's attacks has its line on screen.
    /// </summary>
    static int ShownAttackDamage() => EnemyAttackHelper.GetAttackForString(Enemy.EnemySpritePrefix).Find(a => a.AttackLine == Text("AttackLineText")).Damage;

    [Fact]
    public void NumberKeyHitsThenWaitsForItsCooldown()
    {
        StartGame();
        EnemyScript enemy = Enemy;
        int health = enemy.Health;

        Engine.Frame(FrameTime, "1");
        Assert.Equal(health - 10, enemy.Health);
        Assert.Equal((health - 10) + " / " + health, Text("Enemy HP"));

        // This press comes 0.1 s after the first, inside Scratch's 1 s cooldown, so health does
        // not change.
        Engine.Frame(FrameTime, "1");
        Assert.Equal(health - 10, enemy.Health);
        Assert.True(GameObject.Find("AttackCooldownShadow0").GetComponent<RectTransform>().sizeDelta.y > 0);

        // This frame and ten more take 1.1 s off the 1 s cooldown, which is clamped at 0, so the
        // next press hits.
        Frames(10);
        Engine.Frame(FrameTime, "1");
        Assert.Equal(health - 20, enemy.Health);
    }

    [Fact]
    public void TypedLetterDodgesWhileAWrongLetterOrTheTimerHits()
    {
        PlayerScript cat = StartGame();
        int health = cat.Health;
        WaitForAttack(cat);
        Engine.Frame(FrameTime, Text("Dodge").ToLower());
        Assert.Equal(health, cat.Health);
        Assert.False(cat.IsAttacked);

        WaitForAttack(cat);
        int damage = ShownAttackDamage();
        // Chooses a or b so that the typed letter can never match the one shown.
        Engine.Frame(FrameTime, Text("Dodge") == "A" ? "b" : "a");
        Assert.Equal(health - damage, cat.Health);

        health = cat.Health;
        WaitForAttack(cat);
        damage = ShownAttackDamage();
        // The test relies on 2.1 s without input letting the attack land undodged.
        Frames(21);
        Assert.Equal(health - damage, cat.Health);
    }

    [Fact]
    public void WinningFightAfterFightReachesTheBossAndBeatingItEnds()
    {
        PlayerScript cat = StartGame();
        for (int fight = 1; fight <= 9; fight++)
        {
            EnemyScript enemy = Enemy;
            Assert.Equal(fight == 9, enemy.EnemySpritePrefix == "MeanMachine");
            // With 1 health, a single Scratch ends the fight; the asserts expect the name text
            // cleared and one item gained per fight.
            enemy.Health = 1;
            Engine.Frame(FrameTime, "1");
            Assert.Equal("", Text("Enemy"));
            Assert.Equal(fight, cat.Items.Count);
            // One more frame loads the queued scene and its new enemy. After the ninth fight, End
            // loads instead and the Cat is expected to be gone.
            Frames(1);
            Assert.NotSame(enemy, Enemy);
        }
        Assert.Null(GameObject.Find("Cat"));
    }

    [Theory]
    [InlineData(15)] // Short Knife: bleeding
    [InlineData(6)] // Laserpointer: damage over time
    public void ItemsDealMoreThanTheAttacks(int itemId)
    {
        PlayerScript cat = StartGame();
        // The item is added directly, skipping the random drop. Two Scratches alone deal 20, so
        // anything above 20 shows the item's effect.
        cat.Items.Add(ItemHelper.LegendaryItems.Concat(ItemHelper.UncommonItems).First(i => i.Id == itemId));
        EnemyScript enemy = Enemy;
        int health = enemy.Health;
        for (int hit = 0; hit < 2; hit++)
        {
            Engine.Frame(FrameTime, "1");
            Frames(11);
        }
        Assert.True(health - enemy.Health > 20);
    }

    [Fact]
    public void TheEndSceneClearsTheCatAwayWhenItsHealthIsGone()
    {
        PlayerScript cat = StartGame();
        cat.Health = 1;
        WaitForAttack(cat);
        // These frames let the attack knock out the 1-health Cat and then let the queued End scene
        // load.
        Frames(22);
        Assert.Null(GameObject.Find("Cat"));
        Assert.Null(GameObject.Find("SoundSource"));
    }
}
