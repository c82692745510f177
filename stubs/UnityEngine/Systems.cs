// Stand-in for the Unity engine's static services: time, input, application, log, screen, GUI and
// PlayerPrefs (written by Save to a file in the folder GAME_DATA_PATH names).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        /// <summary>
        /// Sums the engine's frame times instead of reading the wall clock as Unity does, so it
        /// grows only while frames run.
        /// </summary>
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }

        internal static void BeginFrame()
        {
            deltaTime = Engine.FrameTime * timeScale;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
            realtimeSinceStartup += Engine.FrameTime;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = 0;
            time = 0;
            realtimeSinceStartup = 0;
            timeSinceLevelLoad = 0;
        }
    }

    public static class Input
    {
        private static readonly HashSet<string> held = new HashSet<string>();
        private static readonly HashSet<string> down = new HashSet<string>();
        private static readonly HashSet<string> up = new HashSet<string>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly List<KeyValuePair<string, float>> pendingButtons = new List<KeyValuePair<string, float>>();
        private static bool axisDown;

        /// <summary>
        /// Gives the last value set, at once, and 0 for a name never set; Unity applies an axis's
        /// sensitivity and gravity to keyboard input and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float v;
            return axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        /// <summary>
        /// An unknown button name gives false here, where Unity throws for a button that is not set
        /// up.
        /// </summary>
        public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
        public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
        public static bool GetButtonUp(string buttonName) { return up.Contains(buttonName); }
        public static bool anyKey { get { return held.Count > 0 || axes.Values.Any(v => v != 0); } }
        public static bool anyKeyDown { get { return down.Count > 0 || axisDown; } }

        // The engine's side: a button goes down or up at the start of the next frame.
        public static void SetButton(string buttonName, bool pressed)
        {
            pendingButtons.Add(new KeyValuePair<string, float>(buttonName, pressed ? 1 : 0));
        }

        // An axis keeps its value until changed.
        public static void SetAxis(string axisName, float value)
        {
            pendingButtons.Add(new KeyValuePair<string, float>("axis:" + axisName, value));
        }

        internal static void BeginFrame()
        {
            down.Clear();
            up.Clear();
            axisDown = false;
            foreach (KeyValuePair<string, float> p in pendingButtons)
            {
                if (p.Key.StartsWith("axis:"))
                {
                    string axisName = p.Key.Substring(5);
                    if (GetAxis(axisName) == 0 && p.Value != 0) axisDown = true;
                    axes[axisName] = p.Value;
                }
                else if (p.Value != 0 && held.Add(p.Key)) down.Add(p.Key);
                else if (p.Value == 0 && held.Remove(p.Key)) up.Add(p.Key);
            }
            pendingButtons.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            down.Clear();
            up.Clear();
            axes.Clear();
            pendingButtons.Clear();
            axisDown = false;
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        // The load happens at the end of the frame.
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }

        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Write(Convert.ToString(message, CultureInfo.InvariantCulture)); }
        public static void LogWarning(object message) { Engine.Write("Warning: " + message); }
        public static void LogError(object message) { Engine.Write("Error: " + message); }
        /// <summary>
        /// The context is ignored here; Unity uses it to point at that object in the editor's
        /// console.
        /// </summary>
        public static void LogError(object message, Object context) { LogError(message); }
    }

    public static class Screen
    {
        public static bool showCursor = true;
        /// <summary>
        /// Fixed at 1280 by 720 in this stub, unlike Unity, which reports the current screen or
        /// window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public class Texture : Object { }

    // A blank texture: it keeps no pixels.
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
        public void SetPixel(int x, int y, Color color) { }
        public void Apply() { }
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    // GUI draws nothing here.
    public static class GUI
    {
        public static int depth;
        public static void Label(Rect position, Texture image, GUIStyle style) { }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "platformer-game");
                return Path.Combine(folder, "PlayerPrefs.txt");
            }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            string[] kv = line.Split(new[] { '\t' }, 2);
                            if (kv.Length == 2) values[kv[0]] = kv[1];
                        }
                }
                return values;
            }
        }

        internal static void Reload() { values = null; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static int GetInt(string key, int defaultValue)
        {
            int v;
            return HasKey(key) && int.TryParse(Values[key], NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            float v;
            return HasKey(key) && float.TryParse(Values[key], NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

        private static void Set(string key, string value) { Values[key] = value; }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "\t" + kv.Value));
        }
    }
}
