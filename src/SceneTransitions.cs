/*
 * Settings buttons store sound and music on/off in PlayerPrefs. They apply the music setting to
 * the AudioSource on the object tagged "Music", which also plays the click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneTransitions : MonoBehaviour
{
    public static SceneTransitions instance;

    public AudioClip clickSound;
    public AudioSource backgroundMusic;

    // Start is called before the first frame update
    void Start()
    {
        backgroundMusic = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();
        if(PlayerPrefs.GetInt("isMusicOn", 1) == 1){
            backgroundMusic.volume = 0.05f;
        }
        else{
            backgroundMusic.volume = 0;
        }
        
    }

    public void SetSoundOn(){
        PlayerPrefs.SetInt("isSoundOn", 1);
        // The setting was just written as 1, so this click always plays. In SetSoundOff it was
        // just written as 0, so that click never plays.
        if(PlayerPrefs.GetInt("isSoundOn", 1) == 1){
            backgroundMusic.PlayOneShot(clickSound);
        }
    }
    public void SetSoundOff(){
        PlayerPrefs.SetInt("isSoundOn", 0);
        if(PlayerPrefs.GetInt("isSoundOn", 1) == 1){
            backgroundMusic.PlayOneShot(clickSound);
        }
    }

    public void SetMusicOn(){
        PlayerPrefs.SetInt("isMusicOn", 1);
        backgroundMusic.volume = 0.05f;
        // The click goes through the music AudioSource, so it plays at that source's volume, which
        // SetMusicOff sets to 0.
        if(PlayerPrefs.GetInt("isSoundOn", 1) == 1){
            backgroundMusic.PlayOneShot(clickSound);
        }
    }
    public void SetMusicOff(){
        PlayerPrefs.SetInt("isMusicOn", 0);
        backgroundMusic.volume = 0f;
        if(PlayerPrefs.GetInt("isSoundOn", 1) == 1){
            backgroundMusic.PlayOneShot(clickSound);
        }
    }

}
