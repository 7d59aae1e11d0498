/*
 * Builds a vertical column of attack icons, each with a number label to its left and a dark
 * overlay, then resizes the overlays every frame from the player's cooldown list. Start copies the
 * player's Attacks reference and creates icons, labels and overlays in that order. The overlays
 * are stored by attack Id in shadows so that Update can find them. Update reads
 * PlayerScript.Cooldowns anew each frame before drawing, and the static handle lets
 * DisableAttackIcons hide every child from anywhere.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CooldownHandleScript : MonoBehaviour
{
    private PlayerScript playerScript;
    public List<PlayerAttack> Attacks;
    public List<(PlayerAttack, float)> Cooldowns;
    public int margin;
    /// <summary>
    /// Set in Start, so the most recently started instance wins, and DisableAttackIcons throws if
    /// no instance has started yet.
    /// </summary>
    private static GameObject thisGameObject;
    private Dictionary<int, GameObject> shadows = new Dictionary<int, GameObject>();
    void Start()
    {
        thisGameObject = this.gameObject;
        playerScript = GameObject.FindFirstObjectByType<PlayerScript>();
        this.Attacks = this.playerScript.Attacks;
        this.margin = 20;
        DrawAttacks();     
    }

    void Update()
    {
        this.Cooldowns = playerScript.Cooldowns;
        DrawCooldowns();
    }

    public static void DisableAttackIcons()
    {
        for(int i = 0; i < thisGameObject.transform.childCount; i++)
        {
            thisGameObject.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    void DrawCooldowns()
    {
        foreach (var cooldown in this.Cooldowns) 
        {
            // If no overlay has this attack's Id, FirstOrDefault yields a default pair whose Value
            // is null, and the next GetComponent call throws.
            GameObject shadow = shadows.Where(s => s.Key == cooldown.Item1.Id).FirstOrDefault().Value;
            // The overlay is 100 units tall when the paired float equals the attack's Cooldown and
            // shrinks linearly to 0; for Cooldown 5 and a value of 2.5, 100 / 5 = 20 and 20 * 2.5
            // = 50, with the int 100 promoted to float.
            float height = (100 / cooldown.Item1.Cooldown) * cooldown.Item2;
            shadow.GetComponent<RectTransform>().sizeDelta = new Vector2(100, height);
        }
    }

    void DrawAttacks()
    {
        for(int i = 0; i < Attacks.Count; i++)
        {
            GameObject attackIcon = new GameObject();
            attackIcon.name = "AttackIcon" + i;
            attackIcon.AddComponent<Image>();
            attackIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("AttackIcons/" + this.Attacks[i].AttackIcon);
            attackIcon.GetComponent<RectTransform>().SetParent(this.gameObject.transform);
            attackIcon.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            // Both branches equal i * (height + margin); with a 100-unit height and margin 20,
            // icons sit at y = 0, 120, 240.
            float yPos = i == 0 ? i * attackIcon.GetComponent<RectTransform>().sizeDelta.y : i * attackIcon.GetComponent<RectTransform>().sizeDelta.y + this.margin * i;
            attackIcon.GetComponent<RectTransform>().localPosition = new Vector3(0, yPos, 0);
            attackIcon.SetActive(true);


            GameObject attackNumber = new GameObject() { name = "AttackIconText" + i };
            TextMeshProUGUI atkNumber = attackNumber.AddComponent<TextMeshProUGUI>();
            atkNumber.text = (i+1).ToString();
            atkNumber.color = Color.black;
            atkNumber.verticalAlignment = VerticalAlignmentOptions.Middle;
            atkNumber.horizontalAlignment = HorizontalAlignmentOptions.Center;
            atkNumber.fontSize = 60;
            atkNumber.font = Resources.Load<TMP_FontAsset>("Fonts/HoneyRoom SDF");


            attackNumber.GetComponent<RectTransform>().SetParent(this.gameObject.transform);
            attackNumber.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            attackNumber.GetComponent<RectTransform>().localPosition = new Vector3(-75, yPos, 0);
            attackNumber.SetActive(true);
        }
        createCooldowns();
    }

    void createCooldowns() {
        // Created after the icons and labels, so the overlays are later siblings and draw on top
        // of the icons.
        for (int i = 0; i < Attacks.Count; i++) {

            GameObject attackCooldownShadow = new GameObject();
            attackCooldownShadow.name = "AttackCooldownShadow" + i;
            attackCooldownShadow.AddComponent<Image>();
            attackCooldownShadow.GetComponent<Image>().color = new Color32(20, 20, 20, 200);
            attackCooldownShadow.GetComponent<RectTransform>().SetParent(this.gameObject.transform);
            attackCooldownShadow.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            float yPos = i == 0 ? i * attackCooldownShadow.GetComponent<RectTransform>().sizeDelta.y : i * attackCooldownShadow.GetComponent<RectTransform>().sizeDelta.y + this.margin * i;
            // Moves down half a height, and with the bottom pivot set below, the overlay's bottom
            // edge lines up with the icon's bottom and grows upward.
            yPos = yPos + -(attackCooldownShadow.GetComponent<RectTransform>().sizeDelta.y / 2);

            attackCooldownShadow.GetComponent<RectTransform>().localPosition = new Vector3(0, yPos, 0);
            attackCooldownShadow.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0);
            // Starts at zero height until DrawCooldowns first runs.
            attackCooldownShadow.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 0);
            attackCooldownShadow.SetActive(true);

            shadows.Add(Attacks[i].Id, attackCooldownShadow);
        }
    }
}
