// Stands in for Unity's static services (Input, Screen, Time, Application, SceneManager, Physics,
// Debug, Handheld, PlayerPrefs, WaitForSeconds): what the game's scripts call, fed by Host.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Ended }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    public static class Input
    {
        internal static Touch[] touchList = new Touch[0];
        internal static Vector3 accel;
        internal static KeyCode keyUp;
        internal static string button;
        internal static bool mouseUp;
        internal static Vector3 mouse;

        public static int touchCount { get { return touchList.Length; } }
        public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
        public static Touch GetTouch(int index) { return touchList[index]; }
        public static Vector3 acceleration { get { return accel; } }
        /// <summary>
        /// Fixed at 1 here, whereas Unity gives the number of accelerometer readings from the last
        /// frame, which can be 0 or several.
        /// </summary>
        public static int accelerationEventCount { get { return 1; } }
        public static bool GetButtonDown(string buttonName) { return button == buttonName; }
        /// <summary>
        /// Only the left button (0) can report a release here; Unity also reports the right and
        /// middle buttons.
        /// </summary>
        public static bool GetMouseButtonUp(int which) { return which == 0 && mouseUp; }
        public static Vector3 mousePosition { get { return mouse; } }
        public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && keyUp == key; }

        internal static void Clear()
        {
            touchList = new Touch[0];
            keyUp = KeyCode.None;
            button = null;
            mouseUp = false;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
        public static int sleepTimeout { get; set; }
    }

    public static class Time
    {
        public static float deltaTime { get { return Host.FrameTime; } }
    }

    public static class Handheld
    {
        public static void Vibrate() { Host.Print("vibrate"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
    }

    public static class Application
    {
        public static string loadedLevelName { get { return Host.sceneName; } }
        public static void LoadLevel(int index) { Host.Request(index); }
        public static void LoadLevel(string name) { Host.Request(name); }
        public static void Quit() { Host.QuitRequested = true; }
    }

    public static class Physics
    {
        /// <summary>The stand-in's camera maps a screen pixel to the same world x and y, looking along +z.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            BoxCollider nearest = null;
            foreach (GameObject go in Host.Objects)
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (box == null || !box.Contains(ray.origin)) continue;
                if (nearest == null || box.Near < nearest.Near) nearest = box;
            }
            if (nearest == null) return false;
            hitInfo.transform = nearest.transform;
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Kept in a JSON file (Host.PrefsFile), so values outlast a restart.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(Host.PrefsFile)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Host.PrefsFile))
                        : new Dictionary<string, string>();
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : ""; }
        /// <summary>
        /// Each change is written to the file at once, whereas Unity writes PlayerPrefs on quit or
        /// when PlayerPrefs.Save is called.
        /// </summary>
        public static void SetString(string key, string value) { Values[key] = value; Save(); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        private static void Save() { File.WriteAllText(Host.PrefsFile, JsonSerializer.Serialize(Values)); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Host.Request(sceneName); }
    }
}

// Barang.cs has using lines for these two namespaces; a namespace needs a type to exist.
namespace UnityEngine.SocialPlatforms
{
    /// <summary>Placeholder: nothing of the social platform API is called.</summary>
    public interface ISocialPlatform { }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Placeholder: nothing of Unity Ads is called.</summary>
    public static class Advertisement { }
}
