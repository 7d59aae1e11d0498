using UnityEngine;

public class EndSceneLoaded : MonoBehaviour
{
    void Awake()
    {
        var siblings = GameObject.FindGameObjectsWithTag("DestroyOnEnd");
        foreach (var sibling in siblings)
        {
            Destroy(sibling);
        }

        // Unsubscribed before the Cat is destroyed so later scene loads do not call into a
        // destroyed PlayerScript.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= GameObject.FindGameObjectWithTag("Cat").GetComponent<PlayerScript>().SceneLoaded;

        // Requires an object tagged "Cat" to exist, as the line above does.
        Destroy(GameObject.FindGameObjectWithTag("Cat"));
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
