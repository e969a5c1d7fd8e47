/*
 * Keeps one background-music object alive across scene loads and seeds default PlayerPrefs on
 * first launch. Each frame it sets the music volume from "isMusicOn".
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicManager : MonoBehaviour
{
    public static MusicManager instance;
    public AudioSource backgroundMusic;
    // Start is called before the first frame update
    void Start()
    {   
        // "newPlayer" reads 0 only until this block writes it, so the Capacity and DeepTank
        // defaults are written once.
        if (PlayerPrefs.GetInt("newPlayer", 0) == 0)
        {
            PlayerPrefs.SetInt("newPlayer", 1);
            PlayerPrefs.SetInt("Capacity", 1);
            PlayerPrefs.SetInt("DeepTank", 1);
        }
            backgroundMusic = gameObject.GetComponent<AudioSource>();

        

    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            // A second copy removes its own object, leaving the first instance in place.
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }
    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("isMusicOn", 1) == 1)
        {
            backgroundMusic.volume = 0.2f;
        }
        else
        {
            backgroundMusic.volume = 0;
        }

    }

}
