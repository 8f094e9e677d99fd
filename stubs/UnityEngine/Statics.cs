// Stand-in for UnityEngine's static services (Unity engine): Time, Mathf, Random, Debug, Application, PlayerPrefs, Screen, Input and their enums.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>The simulated clock, advanced only by PlayerLoop.Tick (kept in whole microseconds).</summary>
    public static class Time
    {
        internal static long s_timeUs;
        private static long s_deltaUs;

        public static float time => s_timeUs / 1e6f;
        public static float deltaTime => s_deltaUs / 1e6f;
        /// <summary>
        /// Unity reports wall-clock time here, which runs on between frames, but in this stub it
        /// equals the simulated Time.time.
        /// </summary>
        public static float realtimeSinceStartup => s_timeUs / 1e6f;
        public static int frameCount { get; private set; }

        internal static long ToMicroseconds(float seconds) => (long)Math.Round(seconds * 1e6);

        internal static void Advance(long us)
        {
            s_deltaUs = us;
            s_timeUs += us;
            frameCount++;
        }

        internal static void Reset()
        {
            s_timeUs = 0;
            s_deltaUs = 0;
            frameCount = 0;
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => Clamp(value, 0f, 1f);
    }

    public static class Random
    {
        private static System.Random s_random = new System.Random();

        public static void InitState(int seed) => s_random = new System.Random(seed);

        /// <summary>min inclusive, max exclusive (min when max &lt;= min).</summary>
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : s_random.Next(minInclusive, maxExclusive);

        /// <summary>Both ends inclusive.</summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

        public static float value => (float)(s_random.Next(0, (1 << 24) + 1) / (double)(1 << 24));
    }

    /// <summary>Writes to &lt;persistentDataPath&gt;/Player.log, as Unity's player log.</summary>
    public static class Debug
    {
        public static void Log(object message) => Write("Log", message);
        public static void LogWarning(object message) => Write("Warning", message);
        public static void LogError(object message) => Write("Error", message);
        public static void LogException(Exception exception) => Write("Exception", exception);

        private static void Write(string kind, object message)
        {
            try
            {
                File.AppendAllText(Path.Combine(Application.persistentDataPath, "Player.log"), kind + ": " + (message ?? "Null") + Environment.NewLine);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
            }
        }
    }

    public enum RuntimePlatform
    {
        Android = 11,
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        Estonian = 11,
        French = 14,
        German = 15,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42,
    }

    public static class Application
    {
        /// <summary>Stand-in only: set by Quit().</summary>
        public static bool HasQuit { get; set; }

        /// <summary>
        /// These are fixed values, while Unity reports the device's real platform and language.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static SystemLanguage systemLanguage => SystemLanguage.ChineseSimplified;

        /// <summary>$GAME_DATA_PATH (read on every access), default &lt;current directory&gt;/gamedata.</summary>
        private static string BasePath
        {
            get
            {
                var env = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                return string.IsNullOrEmpty(env) ? Path.Combine(Directory.GetCurrentDirectory(), "gamedata") : env;
            }
        }

        public static string persistentDataPath => Ensure(Path.Combine(BasePath, "persistent"));
        public static string dataPath => Ensure(Path.Combine(BasePath, "data"));

        private static string Ensure(string dir)
        {
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Only the flag is raised, and nothing stops running, unlike Unity, which ends the player.
        /// </summary>
        public static void Quit() => HasQuit = true;
    }

    /// <summary>Kept in &lt;persistentDataPath&gt;/PlayerPrefs.json, loaded lazily, written on every change.</summary>
    public static class PlayerPrefs
    {
        private sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store s_store;
        private static string s_file;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        private static Store Data
        {
            get
            {
                var file = FilePath;
                if (s_store == null || s_file != file)
                {
                    s_file = file;
                    s_store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) ?? new Store() : new Store();
                }
                return s_store;
            }
        }

        internal static void Unload()
        {
            s_store = null;
            s_file = null;
        }

        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));

        public static int GetInt(string key, int defaultValue = 0) => Data.Ints.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            DeleteKeyNoSave(key);
            Data.Ints[key] = value;
            // Every SetInt rewrites the whole JSON file at once, whereas Unity keeps changes in
            // memory until Save or quit.
            Save();
        }

        private static void DeleteKeyNoSave(string key)
        {
            var d = Data;
            d.Ints.Remove(key);
            d.Floats.Remove(key);
            d.Strings.Remove(key);
        }
    }

    /// <summary>A portrait phone.</summary>
    public static class Screen
    {
        /// <summary>
        /// The size is fixed, while Unity reports the real display.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325,
    }

    /// <summary>Keys fed by PressKey (and by PointerInput.Click for Mouse0) hold for the next frame only.</summary>
    public static class Input
    {
        private static HashSet<KeyCode> s_pending = new HashSet<KeyCode>();
        private static HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        private static HashSet<KeyCode> s_up = new HashSet<KeyCode>();

        /// <summary>Stand-in only: GetKeyDown(key) is true during the next frame.</summary>
        public static void PressKey(KeyCode key) => s_pending.Add(key);

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key) => s_down.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        /// <summary>"Horizontal" and "Vertical" read the arrow keys: 1 or -1 while one is down, else 0.</summary>
        public static float GetAxis(string axisName)
        {
            if (axisName == "Horizontal")
            {
                // Unity's Horizontal and Vertical axes follow held keys with smoothing, but here
                // an arrow counts only in the one frame its press lands in. For example,
                // PressKey(RightArrow) gives 1 for the next frame, then 0 again.
                return (GetKeyDown(KeyCode.RightArrow) ? 1f : 0f) - (GetKeyDown(KeyCode.LeftArrow) ? 1f : 0f);
            }
            if (axisName == "Vertical")
            {
                return (GetKeyDown(KeyCode.UpArrow) ? 1f : 0f) - (GetKeyDown(KeyCode.DownArrow) ? 1f : 0f);
            }
            return 0f;
        }

        internal static void NextFrame()
        {
            s_up = s_down;
            s_down = s_pending;
            s_pending = new HashSet<KeyCode>();
        }

        internal static void Reset()
        {
            s_pending.Clear();
            s_down.Clear();
            s_up.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
