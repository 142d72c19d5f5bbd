// Stand-in for Unity's engine (UnityEngine), not Unity itself: the runtime services that the game's
// scripts call - Time, Input, PlayerPrefs, Application, Screen, SystemInfo and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Host;

namespace UnityEngine
{
    /// <summary>One frame is a sixtieth of a second of game time.</summary>
    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get { return timeScale / 60; } }
    }

    /// <summary>The touch screen: set by the typed commands tap and hold.</summary>
    public static class Input
    {
        internal static bool pressed, held;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }

        public static bool GetMouseButton(int button) { return button == 0 && held; }
    }

    /// <summary>Saved in a plain key=value file, named by PLAYERPREFS_FILE or kept under the user's
    /// local application data folder, so that values last between starts.</summary>
    public static class PlayerPrefs
    {
        static string loadedFrom;
        static Dictionary<string, int> values;

        static string FilePath
        {
            get
            {
                string named = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                if (!string.IsNullOrEmpty(named)) return named;
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "watchrun", "playerprefs.txt");
            }
        }

        static Dictionary<string, int> Values()
        {
            string path = FilePath;
            if (path == loadedFrom) return values;
            values = new Dictionary<string, int>();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                {
                    int split = line.LastIndexOf('=');
                    if (split > 0 && int.TryParse(line.Substring(split + 1), out int value)) values[line.Substring(0, split)] = value;
                }
            loadedFrom = path;
            return values;
        }

        public static int GetInt(string key) { return Values().TryGetValue(key, out int value) ? value : 0; }

        public static bool HasKey(string key) { return Values().ContainsKey(key); }

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(loadedFrom)));
            File.WriteAllLines(loadedFrom, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>Loads the scene at the end of the frame (at once outside a frame).</summary>
        public static void LoadLevel(string name) { Engine.LoadLevel(name); }

        /// <summary>Ends the command loop.</summary>
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation;
    }

    public static class SystemInfo
    {
        /// <summary>DEVICE_MODEL, else the operating system's name.</summary>
        public static string deviceModel
        {
            get
            {
                string model = Environment.GetEnvironmentVariable("DEVICE_MODEL");
                return string.IsNullOrEmpty(model) ? RuntimeInformation.OSDescription : model;
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}
