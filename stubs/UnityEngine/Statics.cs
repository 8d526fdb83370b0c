// Stand-in for the Unity engine (not rebuilt here): its static services. Input comes from the
// host through Engine; URLs, quits, events and scene loads are recorded there for it to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mouse; } }
        public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
        public static bool GetMouseButton(int button) { return Engine.held; }
    }

    public static class Application
    {
        // The scene last loaded: its index, or its name when it was loaded by name.
        public static int loadedLevel;
        public static string loadedLevelName;

        public static void LoadLevel(int index) { Engine.load = index; }
        public static void LoadLevel(string name) { Engine.load = name; }
        public static void OpenURL(string url) { Engine.URLs.Add(url); }
        public static void Quit() { Engine.Quitted = true; }
    }

    // Values are kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) { return values.TryGetValue(key, out var v) ? v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public static class Debug
    {
        public static void Log(object message) { }
    }

    public static class SystemInfo
    {
        internal const string Android = "Android OS 7.1.1 / API-25 (NMF26F/4133180)";

        // Reads like an Android device's unless the host changes it.
        public static string operatingSystem = Android;
    }

    // Returns the default unless the host set that key in Engine.Remote.
    public static class RemoteSettings
    {
        public static int GetInt(string key, int defaultValue) { return Engine.Remote.TryGetValue(key, out var v) ? v : defaultValue; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Application.LoadLevel(sceneBuildIndex); }
        public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName) { Engine.Events.Add(customEventName); }
    }
}
