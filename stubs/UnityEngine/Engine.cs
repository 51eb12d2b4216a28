// Stand-in for Unity's engine services that the game calls: Time, Screen, Input, Application,
// Debug, Random, Resources and PlayerPrefs (kept in a file that the host names).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer,
        IPhonePlayer,
        Android
    }

    public static class Time
    {
        public static float timeScale = 1f;

        /// <summary>One frame is 1/60 s of scaled time.</summary>
        public static float deltaTime => timeScale / 60f;
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Input
    {
        /// <summary>
        /// Only button 0 is answered, from Host.Touch, and every other button reads false here;
        /// Unity reports each mouse button's real state.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && Host.Touch;
    }

    public static class Application
    {
        public static string identifier = "";
        public static RuntimePlatform platform = RuntimePlatform.Android;

        /// <summary>
        /// Prints the URL instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>Both ends included.</summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    public static class Resources
    {
        /// <summary>Reads a text asset from the Resources folder beside the build output.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            // Only a TextAsset comes back, and for any other T the cast gives null; Unity loads
            // assets of every type.
            return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (path != null && File.Exists(path))
            {
                foreach (string[] line in File.ReadAllLines(path).Select(line => line.Split('\t', 3)))
                {
                    values[line[0]] = line[1] == "int" ? int.Parse(line[2]) : line[2];
                }
            }
        }

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static string GetString(string key) => values.TryGetValue(key, out object value) && value is string text ? text : "";

        public static void SetString(string key, string value) => values[key] = value;

        public static int GetInt(string key) => values.TryGetValue(key, out object value) && value is int number ? number : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void Save()
        {
            if (file != null)
            {
                File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + (pair.Value is int ? "int" : "string") + "\t" + pair.Value));
            }
        }
    }
}
