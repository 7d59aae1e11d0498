using TMPro;
using UnityEngine;

public class EnemyNameScript : MonoBehaviour
{
    EnemyScript enemy;
    /// <summary>
    /// Static so ChangeToEmptyName can clear the label without a reference; it holds the label of
    /// the last instance to run Start.
    /// </summary>
    static TextMeshProUGUI enemyText;
    // Start is called before the first frame update
    void Start()
    {
        enemy = GameObject.FindFirstObjectByType<EnemyScript>();
        enemyText = GetComponent<TextMeshProUGUI>();
        enemyText.text = enemy.Name;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public static void ChangeToEmptyName()
    {
        enemyText.text = "";
    }
}
