// Stand-in for Unity's Debug, Gizmos, PlayerPrefs, Application, QualitySettings, attributes, SceneManager (engine not available here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Unity's LogType also has Assert with value 1, which this stub leaves out; the values shown
    /// match Unity's.
    /// </summary>
    public enum LogType { Error = 0, Warning = 2, Log = 3, Exception = 4 }

    // Stderr: errors and exceptions.
    public partial class Debug
    {
        static void Write(LogType type, object message)
        {
            string s = message?.ToString() ?? "Null";
            Application.Raise(s, type);
            if (type == LogType.Exception || type == LogType.Error)
            {
                Console.Error.WriteLine("[" + type + "] " + s);
            }
        }

        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);
    }

    // Editor drawing only: no-ops.
    public partial class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    // Kept in a JSON file (stand-in API: FilePath), written on every change.
    public partial class PlayerPrefs
    {
        static string s_Path = "playerprefs.json";
        static Store s_Store;

        sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        public static string FilePath
        {
            get => s_Path;
            set { s_Path = value; s_Store = null; }
        }

        static Store Data
        {
            get
            {
                if (s_Store != null) return s_Store;
                try
                {
                    s_Store = File.Exists(s_Path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(s_Path)) : null;
                }
                catch (Exception ex)
                {
                    Debug.LogWarning("PlayerPrefs file unreadable, starting empty: " + ex.Message);
                }
                return s_Store ??= new Store();
            }
        }

        public static void Save()
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(s_Path));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(s_Path, JsonSerializer.Serialize(Data, new JsonSerializerOptions { WriteIndented = true }));
        }

        static void Remove(string key)
        {
            Data.ints.Remove(key);
            Data.floats.Remove(key);
            Data.strings.Remove(key);
        }

        public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; Save(); }
        public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value ?? ""; Save(); }
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Data.ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue) => Data.floats.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Data.strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static bool HasKey(string key) => Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key);
        public static void DeleteKey(string key) { Remove(key); Save(); }
    }

    public partial class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Listeners always get an empty string as the stack trace here, where Unity passes the
        /// stack trace text of the logging call.
        /// </summary>
        internal static void Raise(string message, LogType type) => logMessageReceived?.Invoke(message, "", type);
    }

    public partial class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed partial class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed partial class RequireComponent : Attribute
    {
        internal readonly Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}

namespace UnityEngine.SceneManagement
{
    // LoadSceneAsync destroys the scene's objects (not DontDestroyOnLoad ones) at the end of the frame
    // and calls SceneLoadRequested (stand-in API: the host builds the new scene there).
    public partial class SceneManager
    {
        public static Action<int> SceneLoadRequested;

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            EngineLoop.RequestSceneLoad(sceneBuildIndex);
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine.AI
{
    // Nothing of UnityEngine.AI is used; this marker only makes the namespace exist.
    internal static class NamespaceMarker { }
}
