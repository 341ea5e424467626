// Stands in for Unity's time, saved prefs, application, log, maths and rendering settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        // The frame's length times timeScale.
        public static float deltaTime { get; internal set; }
        // The scaled time since the start.
        public static float time { get; internal set; }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        // Not Unity's: every key and value, for a host to show.
        public static IEnumerable<KeyValuePair<string, object>> All => values;

        public static void SetInt(string key, int value) => values[key] = value;

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var value) && value is int number ? number : defaultValue;

        public static void SetString(string key, string value) => values[key] = value;

        public static string GetString(string key) => values.TryGetValue(key, out var value) && value is string text ? text : "";

        /// <summary>
        /// Does nothing in this stub, whereas Unity writes the prefs to persistent storage here.
        /// </summary>
        public static void Save()
        {
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>
        /// Always reports a local-area connection in this stub, whereas Unity reports the device's
        /// current network state.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName => Engine.Scenes[loadedLevel].name;

        // Takes effect at the end of the frame.
        public static void LoadLevel(int index) => Engine.pending = index;

        public static void LoadLevel(string name) => LoadLevel(Engine.IndexOf(name));

        /// <summary>
        /// Writes the address to the output in this stub instead of opening it, as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public class AsyncOperation
    {
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public class Material : Object
    {
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }
}
