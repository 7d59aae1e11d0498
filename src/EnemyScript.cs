/*
 * Runs one enemy's fight loop against the player through timed Invoke calls and player callbacks.
 * After a random delay, InitAttack shows a letter prompt at a random spot and schedules Attack for
 * the end of the dodge window. DodgeCallback either dodges or, on a wrong key, damages the player,
 * and both paths cancel the pending Attack. Every path ends in ResetAttack, which hides the prompt
 * and schedules the next InitAttack. The loop repeats until DamageCallback, BleedingDamage or
 * DamageOverTime drops health to zero and FightOver stops it.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.WSA;

public class EnemyScript : MonoBehaviour
{
    AudioSource SoundSource;
    public AudioClip[] audioClips;
    public string Name;
    public int Health;
    public int MaxHealth;
    public List<Attack> Attacks;
    public float MinAttackInterval;
    public float MaxAttackInterval;

    private bool hasDodged;
    private Attack currentAttack;
    private float dodgeTimeLeft;
    GameObject dodgeText;
    TMPro.TextMeshProUGUI attackLineText;

    GameObject dodgeSliderGameObject;
    UnityEngine.UI.Slider dodgeSlider;

    GameObject dodgeTextArea;
    PlayerScript playerScript;
    private GameObject enemySprite;
    public string EnemySpritePrefix;
    private GameObject dodgeBackground;

    // Start is called before the first frame update
    void Start()
    {
        this.SoundSource = GameObject.Find("SoundSource").GetComponent<AudioSource>();
        this.enemySprite = GameObject.FindGameObjectWithTag("Enemy");
        // The Health set in the inspector is the starting value and becomes the maximum.
        this.MaxHealth = Health;
        playerScript = GameObject.FindFirstObjectByType<PlayerScript>();
        playerScript.DodgeCallback += DodgeCallback;
        playerScript.DamageCallback += DamageCallback; 
        playerScript.BleedingCallback += BleedingDamage;
        playerScript.DamageOverTimeCallback += DamageOverTime;
        // The table is chosen by EnemySpritePrefix, which also prefixes the animator triggers, so
        // the prefix must be one of the names EnemyAttackHelper knows.
        this.Attacks = EnemyAttackHelper.GetAttackForString(this.EnemySpritePrefix);

        dodgeTextArea = GameObject.Find("DodgeTextArea");
        dodgeText = GameObject.Find("DodgeText");
        dodgeText.SetActive(false);
        this.dodgeBackground = GameObject.Find("DodgeBackground");
        this.dodgeBackground.SetActive(false);

        attackLineText = GameObject.Find("AttackLineText").GetComponent<TMPro.TextMeshProUGUI>();

        dodgeSliderGameObject = GameObject.Find("DodgeTimer");
        dodgeSlider = dodgeSliderGameObject.GetComponent<UnityEngine.UI.Slider>();

        dodgeSliderGameObject.SetActive(false);

        Invoke("InitAttack", UnityEngine.Random.Range(MinAttackInterval, MaxAttackInterval));
    }

    // Update is called once per frame
    void Update()
    {
        if (currentAttack != null)
        {
            dodgeTimeLeft -= Time.deltaTime;
            // The slider fills with elapsed time from 0 to TimeToDodge, matching the maxValue set
            // in GetNewAttack.
            dodgeSlider.value = currentAttack.TimeToDodge - dodgeTimeLeft;
        }
        
    }

    public char GetLetter() {
        int num = UnityEngine.Random.Range(0, 25); //Removed +1 to the max value, b/c min is inclusive and max exclusive
        // num runs from 0 to 24, and 65 is "A" in ASCII, so the letter is one of "A" to "Y".
        return (char)(65 + num);
    }

    private void DamageOverTime(int damage) {
        this.Health -= damage;
        if (Health <= 0)
        {
            FightOver();
        }
    }

    public void Attack() {
        DamagePlayer();
        ResetAttack();
    }

    public void InitAttack() {
        this.playerScript.IsAttacked = true;
        float boxwidth = dodgeTextArea.GetComponent<RectTransform>().sizeDelta.x;
        float boxheight = dodgeTextArea.GetComponent<RectTransform>().sizeDelta.y;
        // x is uniform across the area's width and y across its height, both centred on the area's
        // origin.
        Vector3 pos = new Vector3(UnityEngine.Random.Range(-boxwidth / 2, boxwidth / 2), -1 * UnityEngine.Random.Range(-boxheight / 2, boxheight / 2), 0);
        dodgeBackground.transform.localPosition = new Vector3(pos.x + 25, pos.y + 3, pos.z);
        dodgeText.GetComponent<RectTransform>().localPosition = pos;
        dodgeText.SetActive(true);
        dodgeBackground.SetActive(true);
        GetNewAttack();
        dodgeText.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().text = this.currentAttack.DodgeKey.ToString();
        attackLineText.text = this.currentAttack.AttackLine;
        // Fires after the full dodge window unless PlayerDodges or PlayerPressedWrongDodgeKey
        // cancels it first.
        Invoke("Attack", currentAttack.TimeToDodge);
    }

    public void GetNewAttack() {

        this.currentAttack = this.Attacks[UnityEngine.Random.Range(0, this.Attacks.Count)];
        this.dodgeTimeLeft = this.currentAttack.TimeToDodge;

        dodgeSlider.maxValue = this.currentAttack.TimeToDodge;

        dodgeSliderGameObject.SetActive(true);

        // Writes into the Attack object shared through EnemyAttackHelper, so the letter stays on
        // that object for any later user.
        currentAttack.DodgeKey = GetLetter();
    }

    public void PlayerDodges() { 
        this.hasDodged = true;
        CancelInvoke("Attack");
        ResetAttack();
    }

    public void PlayerPressedWrongDodgeKey() {
        this.hasDodged = false;
        DamagePlayer();
        CancelInvoke("Attack");
        ResetAttack();
    }

    public void ResetAttack() {
        dodgeText.SetActive(false);
        dodgeBackground.SetActive(false);
        this.currentAttack = null;
        attackLineText.text = "";
        
        dodgeSliderGameObject.SetActive(false);
        this.playerScript.IsAttacked = false;
        Invoke("InitAttack", UnityEngine.Random.Range(MinAttackInterval, MaxAttackInterval));
    }

    public void BleedingDamage(int damage) {
        this.Health -= damage;

        if (this.Health <= 0) {
            FightOver();
        }
    }

    public void DamagePlayer()
    {
        this.playerScript.IsDamaged(currentAttack.Damage);
        enemySprite.GetComponent<Animator>().SetTrigger(EnemySpritePrefix + this.currentAttack.AnimationName);
    }

    public bool DodgeCallback(char key) {
        // The attack animation is triggered before the key check, so it plays on both a dodge and
        // a miss, and it needs an active attack because currentAttack is null between attacks.
        enemySprite.GetComponent<Animator>().SetTrigger(EnemySpritePrefix + this.currentAttack.AnimationName);
        if (key == currentAttack.DodgeKey || key == currentAttack.DodgeKey.ToString().ToLower()[0]) { //idk why, but in my case i have to compare with a lowercase char, if we compare for example c to c it fails, c to C works
            PlayerDodges();
            return true;
        }
        else {
            PlayerPressedWrongDodgeKey();
            return false;
        }
    }

    public bool DamageCallback(int damage) {
        this.Health -= damage;
        // The index runs from 0 to 3, so audioClips needs at least four clips.
        SoundSource.PlayOneShot(audioClips[UnityEngine.Random.Range(0, 4)]);

        if (this.Health <= 0) {
            FightOver();
            return true;
        }
        enemySprite.GetComponent<Animator>().SetTrigger(EnemySpritePrefix + "Hit");
        return false;
    }

    public void FightOver() {
        // ResetAttack schedules another InitAttack, so the CancelInvoke for InitAttack has to come
        // after it.
        ResetAttack();
        CancelInvoke("Attack");
        CancelInvoke("InitAttack");
        EnemyNameScript.ChangeToEmptyName();
        playerScript.FightOver(); 
    }
}

/// <summary>
/// Data for one enemy attack; DodgeKey is rewritten each time the attack is chosen.
/// </summary>
public class Attack {

    public string AttackLine { get; set; }
    public float TimeToDodge { get; set; }
    public int Damage { get; set; }
    public char DodgeKey { get; set; }
    public bool IsSpecial { get; set; }
    public string AnimationName { get; set; }
}
