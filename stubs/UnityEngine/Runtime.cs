// Stand-in for the Unity engine, not Unity: time, input, screen, saved settings, assets, the log and
// scene loading, as far as the game calls them. Host.cs drives them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime => Host.step;
    }

    public static class Input
    {
        internal static bool pressed;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButton(int button) => button == 0 && pressed;
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    // Kept in memory for the life of the process.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Resources
    {
        public static Object Load(string path) => Host.resources.TryGetValue(path, out GameObject asset) ? asset : null;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // The scene is built anew before the next frame.
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;

        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
    }
}

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
    }
}
