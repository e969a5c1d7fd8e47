// Plain stand-in for Unity's SceneManager: not the engine. Scene files are not written: the host
// registers a builder for each scene, and a load asked for is done at the end of the frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>
        /// Names match case-insensitively, as in Unity; the active scene takes the builder's spelling.
        /// </summary>
        public static Dictionary<string, Action> builders = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        static string active = "", requested;

        public static Scene GetActiveScene() { return new Scene { name = active }; }

        public static void LoadScene(string sceneName) { requested = sceneName; }

        /// <summary>
        /// Every object not kept by DontDestroyOnLoad goes, then the scene's builder runs.
        /// </summary>
        internal static void LoadRequested()
        {
            if (requested == null) return;
            string name = requested;
            requested = null;
            Engine.Clear();
            active = builders.Keys.First(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
            builders[name]();
        }
    }
}
