/*
 * Each Launch method passes a fixed scene name to LoadScene. LoadScene stores the name and starts
 * "fadeOut" on the animator of the object tagged "Curtain". OnFadeComplete then loads the stored
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneTransition : MonoBehaviour
{
    public Animator animator;

    void Start(){
        animator = GameObject.FindGameObjectWithTag("Curtain").GetComponent<Animator>();

    }

    public void LaunchMenu(){
        LoadScene("menuScene");
    }

    /// <summary>
    /// LaunchStore and LaunchHaven load the same scene.
    /// </summary>
    public void LaunchStore(){
        LoadScene("havenScene");
    }

    public void LaunchStoryMode(){
        LoadScene("storyScene");

    }

    public void LaunchChallanges(){
        LoadScene("challangesScene");
    }

    public void LaunchSurvival(){
        LoadScene("gameScene");
    }
    public void LaunchHaven(){
        LoadScene("havenScene");
    }

    public void LaunchMode(){
        LoadScene("modeScene");
    }

    public void LaunchScore(){
        LoadScene("scoreScene");
    }

    public void LaunchTutorial(){
        LoadScene("tutorialScene");
    }
    

    /// <summary>
    /// Static, so every instance shares it. OnFadeComplete loads whichever name was stored last and
    /// needs a LoadScene call before it.
    /// </summary>
    static string nextScene;

    public void LoadScene(string sceneName){
        nextScene = sceneName;
        animator.SetTrigger("fadeOut");
    }

    public void OnFadeComplete(){
        SceneManager.LoadScene(nextScene);
    }
}
