// Plain stand-in for Unity's PlayerPrefs: not the engine. Ints are saved to playerprefs.txt in the
// working directory, one "key=value" a line, on every set, and read on first use.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";
        static Dictionary<string, int> ints;

        static Dictionary<string, int> Ints()
        {
            if (ints == null)
                ints = !File.Exists(file) ? new Dictionary<string, int>() : File.ReadAllLines(file)
                    .Select(line => line.Split('=')).Where(p => p.Length == 2)
                    .ToDictionary(p => p[0].Trim(), p => int.Parse(p[1]));
            return ints;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Ints().TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Ints()[key] = value;
            File.WriteAllLines(file, ints.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            ints = new Dictionary<string, int>();
            File.WriteAllLines(file, new string[0]);
        }
    }
}
