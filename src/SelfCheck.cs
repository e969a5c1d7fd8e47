/*
 * Shows or hides this object at start by its tag and the saved sound and music settings, so that
 * each on or off icon matches the stored choice.
 */
using UnityEngine;

public class SelfCheck : MonoBehaviour
{
    void Start()
    {
        Check();
    }

    private void Check()
    {
        // Missing keys default to 1, so on icons show and off icons hide; any other tag leaves the
        // object as it is.
        switch (gameObject.tag)
        {
            case "SoundOff":
                gameObject.SetActive(PlayerPrefs.GetInt("isSoundOn", 1) == 0);
                break;
            case "SoundOn":
                gameObject.SetActive(PlayerPrefs.GetInt("isSoundOn", 1) == 1);
                break;
            case "MusicOn":
                gameObject.SetActive(PlayerPrefs.GetInt("isMusicOn", 1) == 1);
                break;
            case "MusicOff":
                gameObject.SetActive(PlayerPrefs.GetInt("isMusicOn", 1) == 0);
                break;
        }
    }
}
