/*
 * Holds fixed attack tables for eleven enemy kinds and hands out a table by enemy name. The static
 * constructor fills every list once, before first use. GetAttackForString returns the list object
 * itself, so callers asking for the same name share the same Attack instances. Each table has two
 * entries: a weaker one with a shorter dodge window and AnimationName Attack1, and a stronger one
 * with a longer window and Attack2. Every entry starts with a space as DodgeKey and IsSpecial
 * false.
 */
using System;
using System.Collections.Generic;

public static class EnemyAttackHelper
{
    /// <summary>
    /// Each list is created in the static constructor and never reassigned afterward.
    /// </summary>
    static List<Attack> lawnmower;
    static List<Attack> fridge;

    static List<Attack> chainsaw;
    static List<Attack> blower;
    static List<Attack> micro;
    static List<Attack> vacuum;
    static List<Attack> mixer;
    static List<Attack> generator;
    static List<Attack> mean;
    static List<Attack> waterhose;

    static List<Attack> cables;

    static EnemyAttackHelper() {
        // TimeToDodge is the dodge window in seconds before Damage lands on the player; for
        // example, this first entry gives 1.2 seconds to avoid 40 damage. The space DodgeKey is
        // only a starting value, since the enemy script writes a random letter into the shared
        // object each time the attack is chosen.
        lawnmower = new List<Attack>() {
            new Attack { Damage = 40, TimeToDodge = 1.2f, AttackLine = "WRRRRRRRRRRR", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack1"},
            new Attack { Damage = 60, TimeToDodge = 1.5f, AttackLine = "I am not too loud for you, am i?", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack2"},
        };

        fridge = new List<Attack>()
        {
            new Attack { Damage = 15, TimeToDodge = 1.1f, AttackLine = "My hatred for you is not empty", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack1"},
            new Attack { Damage = 30, TimeToDodge = 1.6f, AttackLine = "I will automatically reorder this for you!", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack2"},
        };

        chainsaw = new List<Attack>() {
            new Attack {Damage = 20, TimeToDodge = 0.8f, AttackLine = "I will chop you up!", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack1"},
            new Attack {Damage = 100, TimeToDodge = 2.0f, AttackLine = "Chainsaw goes BRRRRR", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack2"},
        };

        blower = new List<Attack>() {
            new Attack {Damage = 5, TimeToDodge = 0.6f, AttackLine = "WWWWWWWWWWW", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack1"},
            new Attack {Damage = 60, TimeToDodge = 1.2f, AttackLine = "I will blow you away like the movie!", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack2"},
        };

        micro = new List<Attack>() {
            new Attack {Damage = 20, TimeToDodge = 1.0f, AttackLine = "Do you feel the heat!", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack1"},
            new Attack {Damage = 40, TimeToDodge = 1.3f, AttackLine = "Ill rotate you like a kebap!", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack2"},
        };

        vacuum = new List<Attack>() {
            new Attack {Damage = 30, TimeToDodge = 1.1f, AttackLine = "suck suck suck", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack1"},
            new Attack {Damage = 80, TimeToDodge = 1.5f, AttackLine = "I will suck you in like dust!", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack2"},
        };

        mixer = new List<Attack>() {
            new Attack {Damage = 30, TimeToDodge = 0.9f, AttackLine = "I will slice and dice u!", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack1"},
            new Attack {Damage = 200, TimeToDodge = 2.0f, AttackLine = "I am better than the slicer dicer, you will see!", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack2"},
        };

        generator = new List<Attack>() {
            new Attack {Damage = 60, TimeToDodge = 0.9f, AttackLine = "I generate your death", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack1"},
            new Attack {Damage = 200, TimeToDodge = 1.6f, AttackLine = "BRTZL BRTZL", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack2"},
        };

        mean = new List<Attack>() {
            new Attack {Damage = 100, TimeToDodge = 1.2f, AttackLine = "Knee infront of me", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack1"},
            new Attack {Damage = 200, TimeToDodge = 2.0f, AttackLine = "I will take over the world", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack2"},
        };

        waterhose = new List<Attack>() {
            new Attack {Damage = 30, TimeToDodge = 1.0f, AttackLine = "Splish Splash Splosh, your health is woosh", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack1"},
            new Attack {Damage = 100, TimeToDodge = 1.4f, AttackLine = "I use Watergun, it was very effective", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack2"},
        };

        cables = new List<Attack>() {
            new Attack {Damage = 60, TimeToDodge = 1.0f, AttackLine = "10 images that will shock you. Number one: ME!", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack1"},
            new Attack {Damage = 120, TimeToDodge = 1.4f, AttackLine = "I will strangle you like the scranton strangler!", DodgeKey = ' ', IsSpecial = false, AnimationName = "Attack2"},
        };
    }

    /// <summary>
    /// Uses string.Equals, which is ordinal and case-sensitive, so the casing must match exactly.
    /// Several keys differ from the field names, such as "Leafblower" for blower and "MeanMachine"
    /// for mean, and a null name throws NullReferenceException.
    /// </summary>
    public static List<Attack> GetAttackForString(string enemyName) {
        if (enemyName.Equals("Lawnmower")) { return lawnmower; }
        else if (enemyName.Equals("Chainsaw")) { return chainsaw; }
        else if (enemyName.Equals("Fridge")) { return fridge; }
        else if (enemyName.Equals("Leafblower")) { return blower; }
        else if (enemyName.Equals("Microwave")) { return micro; }
        else if (enemyName.Equals("Vacuum")) { return vacuum; }
        else if (enemyName.Equals("Waterhose")) { return waterhose; }
        else if (enemyName.Equals("MeanMachine")) { return mean; }
        else if (enemyName.Equals("Generator")) { return generator; }
        else if (enemyName.Equals("Mixer")) { return mixer; }
        else if (enemyName.Equals("Cables")) { return cables; }
        // Unknown names yield null, which the enemy script stores as its Attacks and then fails on
        // when it picks its first attack.
        return null;
    }
}
