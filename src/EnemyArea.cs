/*
 * Returns a random enemy prefab from the list matching the level, and null for any level other
 * than 1, 2 or 3.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyArea : MonoBehaviour
{
    public List<GameObject> level1;
    public List<GameObject> level2;
    public List<GameObject> level3;
    public GameObject GetEnemyForLevel(int level, int stage)
    {
        if (level == 1)
        {
            return level1[UnityEngine.Random.Range(0, level1.Count)];
        }
        else if (level == 2)
        {
            return level2[UnityEngine.Random.Range(0, level2.Count)];
        }
        else if (level == 3) {
            if (stage == 3) {
                return level3[level3.Count - 1];
            }
            // Max is exclusive, so the last level3 entry is never picked here; it is returned only
            // at stage 3.
            return level3[UnityEngine.Random.Range(0, level3.Count - 1)];
        }
        return null;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
