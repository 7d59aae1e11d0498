/*
 * Each frame copies the first EnemyScript's health into a slider and a "health / max" label, and
 * hides both once health reaches zero or below.
 */
using System.Data.SqlTypes;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EnemyHpScript : MonoBehaviour
{
    EnemyScript enemy;
    TextMeshProUGUI enemyText;
    GameObject enemyHpSlider;
    void Start()
    {
        enemy = GameObject.FindFirstObjectByType<EnemyScript>();
        enemyText = GetComponent<TextMeshProUGUI>();
        enemyHpSlider = GameObject.Find("EnemyHPSlider");
    }

    void Update()
    {
        // Max is set before value because Slider clamps value to its current range.
        enemyHpSlider.GetComponent<Slider>().maxValue = enemy.MaxHealth;
        enemyText.text = enemy.Health.ToString() + " / " + enemy.MaxHealth.ToString();
        enemyHpSlider.GetComponent<Slider>().value = enemy.Health;

        if (enemy.Health <= 0)
        {
            enemyHpSlider.SetActive(false);
            enemyText.text = "";
        }
    }
}
