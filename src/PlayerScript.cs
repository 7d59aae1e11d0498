/*
 * Keeps the Cat's side of a fight: typed keys become attacks or dodges, each attack has its own
 * cooldown, and results are passed out through events that other scripts subscribe to. Awake
 * builds three attacks, all ready, and subscribes to sceneLoaded. Each load that has an EnemyArea
 * resets the fight, instantiates the enemy for the current level and stage, and starts a
 * one-second damage-over-time tick. FightOver drops every subscriber, grants a random item and
 * loads the next Fight, or End after the ninth fight. Damage to the Cat comes in through
 * IsDamaged, which also loads End at zero health.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerScript : MonoBehaviour
{
    public int Health;
    public List<Item> Items = new List<Item>();
    public List<PlayerAttack> Attacks;
    /// <summary>
    /// Pairs each attack with its remaining cooldown in seconds, where 0 means ready. A tuple read
    /// from a List is a copy, so entries are always replaced whole.
    /// </summary>
    public List<(PlayerAttack, float)> Cooldowns;
    public bool IsAttacked;

    public event Func<char, bool> DodgeCallback;
    public event Func<int, bool> DamageCallback;
    public event Action<int> BleedingCallback;
    public event Action<int> DamageOverTimeCallback;

    private int level = 1;
    private int stage = 1;

    void Awake()
    {
        this.Attacks = new List<PlayerAttack>() {
            new PlayerAttack { Id = 0, ActivationKey = '1', Damage = 10, Cooldown = 1f, AttackName = "Scratch", AttackIcon = "scratch" },
            new PlayerAttack { Id = 1, ActivationKey = '2', Damage = 25, Cooldown = 3f, AttackName = "Bite", AttackIcon = "bite" },
            new PlayerAttack { Id = 2, ActivationKey = '3', Damage = 50, Cooldown = 6f, AttackName = "Pounce", AttackIcon = "pounce" },
        };
        this.Cooldowns = new List<(PlayerAttack, float)>();
        foreach (var attack in this.Attacks)
        {
            this.Cooldowns.Add((attack, 0f));
        }
        SceneManager.sceneLoaded += SceneLoaded;
    }

    void Update()
    {
        for (int i = 0; i < this.Cooldowns.Count; i++)
        {
            // Counts down by the frame time and clamps at 0; for example, Bite's 3 s is ready
            // again after about 30 frames of 0.1 s.
            this.Cooldowns[i] = (this.Cooldowns[i].Item1, Math.Max(0f, this.Cooldowns[i].Item2 - Time.deltaTime));
        }

        foreach (char key in Input.inputString)
        {
            // While an enemy attack is pending, every key, digits included, goes to the dodge
            // handler and none of them attacks.
            if (this.IsAttacked)
            {
                DodgeCallback?.Invoke(key);
                continue;
            }
            // Finds the first attack bound to this key whose cooldown has run out; a key with no
            // ready attack does nothing.
            int index = this.Cooldowns.FindIndex(c => c.Item1.ActivationKey == key && c.Item2 <= 0);
            if (index < 0)
            {
                continue;
            }
            PlayerAttack attack = this.Cooldowns[index].Item1;
            this.Cooldowns[index] = (attack, attack.Cooldown);
            DamageCallback?.Invoke(attack.Damage);

            // Each item with id 0 adds 10% and each with id 15 adds 75%. Two of the latter give
            // 1.5, above any roll in 0 to 1, so bleeding becomes certain.
            float bleedingChance = 0.1f * CountItems(0) + 0.75f * CountItems(15); //Scratch Tree, Short Knife
            if (UnityEngine.Random.Range(0f, 1f) < bleedingChance)
            {
                BleedingCallback?.Invoke(5);
            }
        }
    }

    int CountItems(int id)
    {
        return this.Items.FindAll(i => i.Id == id).Count;
    }

    void DamageOverTime()
    {
        // Re-queues itself first, so it keeps ticking every second until FightOver cancels it.
        // Each item with id 6 adds 2 damage and each with id 16 adds 5.
        Invoke("DamageOverTime", 1f);
        int damage = 2 * CountItems(6) + 5 * CountItems(16); //Laserpointer, Turret Mouse
        if (damage > 0)
        {
            DamageOverTimeCallback?.Invoke(damage);
        }
    }

    public void IsDamaged(int damage)
    {
        this.Health -= damage;
        Debug.Log("The cat takes " + damage + " damage, " + this.Health + " health left");
        if (this.Health <= 0)
        {
            Debug.Log("The cat is knocked out. You lost!");
            SceneManager.LoadScene("End");
        }
    }

    public void FightOver()
    {
        // Clearing the subscribers keeps the finished fight's handlers from being called after the
        // scene changes.
        DodgeCallback = null;
        DamageCallback = null;
        BleedingCallback = null;
        DamageOverTimeCallback = null;
        CancelInvoke("DamageOverTime");
        CooldownHandleScript.DisableAttackIcons();

        Item item = ItemHelper.GetRandomItem();
        this.Items.Add(item);
        Debug.Log("The enemy dropped " + item.Name + ": " + item.Longtext);

        // Level 3, stage 3 is the ninth fight, the boss. Otherwise the stage runs from 1 to 3 and
        // then moves to stage 1 of the next level, so (1,3) becomes (2,1).
        if (this.level == 3 && this.stage == 3)
        {
            Debug.Log("The boss is beaten. You won!");
            SceneManager.LoadScene("End");
            return;
        }
        this.stage++;
        if (this.stage > 3)
        {
            this.stage = 1;
            this.level++;
        }
        SceneManager.LoadScene("Fight");
    }

    public void SceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Only a Fight scene builds an EnemyArea, so loading End returns here and spawns nothing.
        EnemyArea enemyArea = GameObject.FindFirstObjectByType<EnemyArea>();
        if (enemyArea == null)
        {
            return;
        }
        this.IsAttacked = false;
        for (int i = 0; i < this.Cooldowns.Count; i++)
        {
            this.Cooldowns[i] = (this.Cooldowns[i].Item1, 0f);
        }
        // Clones the inactive template into a live enemy; the template itself stays hidden.
        Instantiate(enemyArea.GetEnemyForLevel(this.level, this.stage));
        Invoke("DamageOverTime", 1f);
    }
}
