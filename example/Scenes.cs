// The host's part that the Unity editor's scenes play in the real game: builds the scenes in code
// and registers them with the stand-in (stubs/).
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Enemy names per level, row 0 for level 1. Each name is also the enemy's sprite prefix, and
/// "MeanMachine" in the last row is the boss.
/// </summary>
public static class Scenes
{
    static readonly string[][] enemies = {
        new[] { "Lawnmower", "Fridge", "Leafblower", "Microwave" },
        new[] { "Vacuum", "Waterhose", "Chainsaw", "Mixer" },
        new[] { "Cables", "Generator", "MeanMachine" },
    };

    // the first scene: the persistent Cat and SoundSource, then the first fight
    public static void Start()
    {
        // Scenes are registered as builders before the first LoadScene, because a load runs the
        // builder stored under that name.
        Engine.Scenes["Fight"] = BuildFight;
        Engine.Scenes["End"] = () => new GameObject("End").AddComponent<EndSceneLoaded>();

        // The Cat carries the tag that Program's loop looks for; the game runs until no active
        // object has it.
        GameObject cat = new GameObject("Cat") { tag = "Cat" };
        cat.AddComponent<DontDestroyOnLoadScript>();
        // AddComponent wakes PlayerScript immediately, so its Awake has already run when Health is
        // set to 1000.
        cat.AddComponent<PlayerScript>().Health = 1000;

        GameObject soundSource = new GameObject("SoundSource") { tag = "DestroyOnEnd" };
        soundSource.AddComponent<AudioSource>();
        soundSource.AddComponent<DontDestroyOnLoadScript>();

        // This only queues the load. Fight is built at the start of the next Engine.Frame, which
        // then fires sceneLoaded so that PlayerScript can spawn the enemy.
        SceneManager.LoadScene("Fight");
    }

    static void BuildFight()
    {
        // The tests look these objects up by name (Enemy HP, Enemy, Dodge, AttackLineText), so the
        // names must stay as they are.
        new GameObject("DodgeTextArea").GetComponent<RectTransform>().sizeDelta = new Vector2(600, 300);
        GameObject dodgeText = new GameObject("DodgeText");
        Text("Dodge").transform.SetParent(dodgeText.transform);
        new GameObject("DodgeBackground");
        Text("AttackLineText");
        new GameObject("DodgeTimer").AddComponent<Slider>();
        new GameObject("EnemyHPSlider").AddComponent<Slider>();
        Text("Enemy HP").gameObject.AddComponent<EnemyHpScript>();
        Text("Enemy").gameObject.AddComponent<EnemyNameScript>();
        new GameObject("Attacks").AddComponent<CooldownHandleScript>();

        // The templates hang under an inactive parent, so none of them is active in the hierarchy.
        // Their scripts are not woken by AddComponent and frames skip them; only a parentless copy
        // made by Instantiate plays.
        GameObject templates = new GameObject("EnemyTemplates");
        templates.SetActive(false);
        EnemyArea enemyArea = new GameObject("EnemyArea").AddComponent<EnemyArea>();
        enemyArea.level1 = Enemies(templates, 1);
        enemyArea.level2 = Enemies(templates, 2);
        enemyArea.level3 = Enemies(templates, 3);
    }

    static TextMeshProUGUI Text(string name)
    {
        return new GameObject(name).AddComponent<TextMeshProUGUI>();
    }

    static List<GameObject> Enemies(GameObject templates, int level)
    {
        List<GameObject> list = new List<GameObject>();
        foreach (string prefix in enemies[level - 1])
        {
            bool boss = prefix == "MeanMachine";
            GameObject enemy = new GameObject(prefix) { tag = "Enemy" };
            enemy.transform.SetParent(templates.transform);
            enemy.AddComponent<Animator>();
            EnemyScript enemyScript = enemy.AddComponent<EnemyScript>();
            enemyScript.Name = prefix;
            enemyScript.EnemySpritePrefix = prefix;
            // Worked numbers: level 1 gives 500 health with a 3 to 6 s interval, level 2 gives 800
            // with 2.5 to 5 s, level 3 gives 1100 with 2 to 4 s, and the boss gives 1600 with 1.5
            // to 3 s.
            enemyScript.Health = boss ? 1600 : 200 + 300 * level;
            enemyScript.MinAttackInterval = boss ? 1.5f : 3.5f - 0.5f * level;
            enemyScript.MaxAttackInterval = 2 * enemyScript.MinAttackInterval;
            enemyScript.audioClips = new AudioClip[4];
            for (int i = 0; i < 4; i++)
            {
                enemyScript.audioClips[i] = Resources.Load<AudioClip>("Sounds/Hit" + i);
            }
            list.Add(enemy);
        }
        return list;
    }
}
