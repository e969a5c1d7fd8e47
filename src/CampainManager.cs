/*
 * Holds the campaign level in a static field, loaded from PlayerPrefs and saved whenever nextLevel
 * advances it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CampainManager : MonoBehaviour
{
    public static int currentLevel;
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        // Starts at level 1 when nothing is saved.
        currentLevel = PlayerPrefs.GetInt("currentCampainLevel", 1);
        
    }

    public static void nextLevel()
    {
        currentLevel = currentLevel + 1;
        PlayerPrefs.SetInt("currentCampainLevel", currentLevel);
    }

    public void loadLevel()
    {
        
    }
}
