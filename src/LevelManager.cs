using UnityEngine;

/// <summary>
/// Empty component with no per-frame or start behaviour.
/// </summary>
public class LevelManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
