// Stand-in for Unity's engine services (time, input, log, prefs, application, audio): only the members the game calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1.0f;
        public static float time;
        public static float deltaTime;
        public static int frameCount;
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return Host.held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Host.held.Contains(key) && !Host.heldBefore.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Log("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Log("Error: " + message);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out string value) ? value : "";
        }
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static string absoluteURL = "";

        /// <summary>
        /// The scene loads at the end of the frame.
        /// </summary>
        public static void LoadLevelAsync(string level)
        {
            Host.pending = level;
        }

        /// <summary>
        /// The browser's stand-in: prints the address.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// The sound device's stand-in: prints what it plays and pauses.
    /// </summary>
    public class AudioSource : Component
    {
        public void Play()
        {
            Debug.Log("[" + name + "] Play");
        }

        public void Pause()
        {
            Debug.Log("[" + name + "] Pause");
        }
    }

    public static class AudioListener
    {
        public static float volume = 1.0f;
    }
}
