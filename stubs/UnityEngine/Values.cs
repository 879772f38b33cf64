// Stand-in for the Unity engine, not Unity itself: its value types and static services, with only the
// members that the game's scripts call, plus the few that the host in example/ sets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Quaternion
    {
        /// <summary>
        /// Identity carries no components in this stub, so it rotates nothing, unlike Unity's
        /// identity of (0, 0, 0, 1).
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public static implicit operator Color32(Color c)
        {
            // Components outside 0 to 1 are not clamped here, unlike Unity, which clamps them
            // before scaling.
            return new Color32 { r = (byte)Math.Round(c.r * 255), g = (byte)Math.Round(c.g * 255), b = (byte)Math.Round(c.b * 255), a = (byte)Math.Round(c.a * 255) };
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime => Engine.FrameTime;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    /// <summary>
    /// The enum has only five keys, numbered from 0, unlike Unity's KeyCode.
    /// </summary>
    public enum KeyCode { A, F, H, U, Y }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        // for the host: the key goes down in the next frame
        public static void Press(KeyCode key) => down.Add(key);

        internal static void Clear() => down.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        static string folder = Path.Combine(Path.GetTempPath(), "CaseSimulator");

        // set by the host: the folder where PlayerPrefs and the save files live
        public static string persistentDataPath
        {
            get { return folder; }
            set { Directory.CreateDirectory(value); folder = value; }
        }

        /// <summary>
        /// The address is printed instead of opened, as Unity would do.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    // kept in PlayerPrefs.json in persistentDataPath: read when that folder is first used, written by Save
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
        }

        static string folder;
        static Store store;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Store Current
        {
            get
            {
                if (folder != Application.persistentDataPath)
                {
                    folder = Application.persistentDataPath;
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                }
                return store;
            }
        }

        public static int GetInt(string key) => Current.Ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => Current.Ints[key] = value;
        public static float GetFloat(string key) => Current.Floats.TryGetValue(key, out float value) ? value : 0;
        public static void SetFloat(string key, float value) => Current.Floats[key] = value;
        /// <summary>
        /// Nothing is written before Save here, unlike Unity, which also saves on quit.
        /// </summary>
        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Current));
    }
}
