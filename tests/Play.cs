using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps its state in statics and PlayerPrefs, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    /// <summary>
    /// Fresh progress with the given saved values and a fixed seed; builds the scene and runs the
    /// frame that starts it.
    /// </summary>
    public static void Open(string scene, params (string key, int value)[] saved)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        Random.InitState(7);
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Engine.Frame(0.02f);
        Engine.Frame(0.02f);
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
