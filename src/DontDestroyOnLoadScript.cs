using UnityEngine;

public class DontDestroyOnLoadScript : MonoBehaviour
{
    void Awake()
    {
        // Keeps this object alive across scene loads.
        DontDestroyOnLoad(this);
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
