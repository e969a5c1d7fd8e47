using Action = System.Action;
using Console = System.Console;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps its state in statics and PlayerPrefs, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    /// <summary>
    /// A first launch: fresh progress with the given saved values, a fixed seed, no music kept
    /// from before; builds the scene and runs the frame that starts it.
    /// </summary>
    public static void Open(string scene, params (string key, int value)[] saved)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        Random.InitState(7);
        var music = GameObject.FindGameObjectWithTag("Music");
        if (music != null) Object.Destroy(music);
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Engine.Frame(0.02f);
        Engine.Frame(0.02f);
    }

    /// <summary>
    /// The game scene with no chasers coming, no power-up left from another test, and Capacity 1
    /// as the first launch of the menu seeds it.
    /// </summary>
    public static EnemySpawner OpenCalmSea(params (string key, int value)[] saved)
    {
        Open("GameScene", saved.Prepend(("Capacity", 1)).ToArray());
        PlayerLogic.friendly = true;
        PlayerLogic.invincibleTimer = PlayerLogic.slowedTimeTimer = PlayerLogic.doublePointsTimer = 0;
        return Get<EnemySpawner>("Spawner");
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// What the game prints while the action runs.
    /// </summary>
    public static string Output(Action action)
    {
        var output = new StringWriter();
        var before = Console.Out;
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(before); }
        return output.ToString();
    }
}
