// Stand-ins for Unity's plain values and services: vectors, colours, time, input, player prefs,
// audio as flags, assets as names, and the application and debug output as printed lines.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        /// <summary>
        /// In this stub t is not clamped, so values outside 0..1 extrapolate past a or b; Unity's
        /// Vector3.Lerp clamps t to 0..1.
        /// </summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t); }

        public static float Distance(Vector3 a, Vector3 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z)); }

        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
        public static Color cyan { get { return new Color(0, 1, 1); } }
        public static Color magenta { get { return new Color(1, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }

        public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public static class Time
    {
        public static float timeScale = 1, time, timeSinceLevelLoad;
        /// <summary>
        /// In this stub every frame lasts a fixed 0.02 s times timeScale, while Unity's deltaTime
        /// is the measured length of the last frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f * timeScale; } }
        public static float unscaledDeltaTime { get { return 0.02f; } }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) { return Engine.released == key; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class Application
    {
        public static bool runInBackground;
        /// <summary>Set by Quit; the example's loop ends on it.</summary>
        public static bool quitRequested;

        /// <summary>
        /// This stub only prints the address, where Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine(message); }
    }

    /// <summary>Kept in a plain file of key=value lines once a path is opened, else in memory.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();
        static string path;

        public static void Open(string file)
        {
            path = file;
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path)) values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
        }

        public static int GetInt(string key)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            if (path == null) return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values) lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(path, lines);
        }

        /// <summary>
        /// In this stub only the in-memory values are cleared and an opened file keeps its lines
        /// until the next SetInt rewrites it; Unity's DeleteAll removes every stored key.
        /// </summary>
        public static void DeleteAll() { values.Clear(); }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying, ignoreListenerPause;

        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioClip : Object { }
    public class Texture : Object { }
    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color;
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
