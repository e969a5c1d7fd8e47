// Plain stand-in for Unity Ads (UnityEngine.Advertisements): ad services are not rebuilt. No real
// ad and no network: an ad is ready once initialized, and Show prints what a phone would show.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId) { initialized = true; }

        public static bool IsReady() { return initialized; }

        public static void Show() { Console.WriteLine("ad: Unity Ads video"); }
    }
}
