// Stand-in for Unity's static services the scripts in src/ call (Debug, PlayerPrefs, Application,
// Time, Screen, Input, AudioListener, QualitySettings, Resources) and the two attributes they use.
// PlayerPrefs are kept in memory; output goes to the console.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the life of the process, unlike Unity's
        /// PlayerPrefs, which are saved to storage and survive a restart.
        /// </summary>
        internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static string GetString(string key)
        {
            return prefs.TryGetValue(key, out object v) && v is string s ? s : "";
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Player.level; } }
        public static string loadedLevelName { get { return Player.levelName; } }

        public static void LoadLevel(int index)
        {
            Player.Load(index);
        }

        public static void LoadLevel(string name)
        {
            Player.Load(name);
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Player.Quit = true;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public enum TouchPhase
    {
        Began,
        Moved
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Player.keyDown == key;
        }

        public static int touchCount { get { return Player.touch == null ? 0 : 1; } }

        /// <summary>
        /// The index is ignored and the single touch is returned, unlike Unity, which rejects an
        /// index at or beyond touchCount; with no touch, Value throws InvalidOperationException.
        /// </summary>
        public static Touch GetTouch(int index)
        {
            return Player.touch.Value;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>Six levels, 0 to 5.</summary>
    public static class QualitySettings
    {
        /// <summary>
        /// Starts at 2 and is clamped to 0 through 5; in Unity, the levels and the starting one
        /// come from the project's quality settings.
        /// </summary>
        static int level = 2;

        public static void IncreaseLevel()
        {
            level = Math.Min(level + 1, 5);
        }

        public static void DecreaseLevel()
        {
            level = Math.Max(level - 1, 0);
        }

        public static int GetQualityLevel()
        {
            return level;
        }
    }

    /// <summary>Text assets are Resources/NAME.txt beside the program.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = path } as T : null;
        }

        public static Object Load(string path)
        {
            return Load<Object>(path);
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
    }
}
