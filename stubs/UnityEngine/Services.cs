// Stand-in for the Unity engine: saved prefs, scene loading, screen, clock, log and resources.
// Prefs live in memory for the process; effects a player would see print one line each.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>The scene changes at the end of the frame.</summary>
        public static void LoadLevel(string name) => PlayerLoop.nextLevel = name;

        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            return PlayerLoop.loading = new AsyncOperation();
        }

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            Console.WriteLine("Quit");
            PlayerLoop.quit = true;
        }
    }

    /// <summary>Progress is 0 until the scene has loaded, 1 after.</summary>
    public class AsyncOperation
    {
        public float progress { get; internal set; }
    }

    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime => PlayerLoop.FrameTime;
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        public static Object Load(string path, Type systemTypeInstance) =>
            prefabs.TryGetValue(path, out var prefab) && systemTypeInstance.IsInstanceOfType(prefab) ? prefab : null;

        /// <summary>The host's call: takes the object out of the scene and serves it as a prefab.</summary>
        public static void Add(string path, GameObject prefab)
        {
            foreach (var part in prefab.transform.Tree())
                PlayerLoop.scene.Remove(part.gameObject);
            prefabs[path] = prefab;
        }
    }
}
