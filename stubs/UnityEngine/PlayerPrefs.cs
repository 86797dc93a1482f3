// Stand-in for UnityEngine.PlayerPrefs and UnityEngine.Application (Unity engine, not available
// here). PlayerPrefs are kept in PlayerPrefs.json under Application.persistentDataPath and written
// on every change, so a new process sees them without a Save call. persistentDataPath is the
// environment variable UNITY_PERSISTENT_DATA_PATH when set, else a LORROTEC folder in the user's
// local application data folder; dataPath is the folder that holds the Resources folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Saved settings by key (int, float or string), kept on disk.</summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";
        private static Dictionary<string, object> s_values;
        private static string s_path;

        private static Dictionary<string, object> Values
        {
            get
            {
                if (s_values == null) Reload();
                return s_values;
            }
        }

        /// <summary>Reads the store again from disk, from persistentDataPath as it is now (for tests).</summary>
        public static void Reload()
        {
            s_values = new Dictionary<string, object>();
            s_path = Path.Combine(Application.persistentDataPath, FileName);
            if (!File.Exists(s_path)) return;
            try
            {
                using JsonDocument l_doc = JsonDocument.Parse(File.ReadAllText(s_path));
                foreach (JsonProperty l_prop in l_doc.RootElement.EnumerateObject())
                {
                    string l_type = l_prop.Value.GetProperty("type").GetString();
                    JsonElement l_value = l_prop.Value.GetProperty("value");
                    if (l_type == "int") s_values[l_prop.Name] = l_value.GetInt32();
                    else if (l_type == "float") s_values[l_prop.Name] = float.Parse(l_value.GetString(), CultureInfo.InvariantCulture);
                    else s_values[l_prop.Name] = l_value.GetString();
                }
            }
            catch (Exception e) when (e is JsonException || e is IOException || e is KeyNotFoundException || e is InvalidOperationException || e is FormatException)
            {
                Debug.LogWarning("PlayerPrefs: could not read " + s_path + " (" + e.Message + "); starting empty.");
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object l_v) && l_v is int l_i ? l_i : defaultValue; }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object l_v) && l_v is float l_f ? l_f : defaultValue; }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object l_v) && l_v is string l_s ? l_s : defaultValue; }

        public static void SetInt(string key, int value) { Set(key, value); }

        public static void SetFloat(string key, float value) { Set(key, value); }

        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) Write();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Write();
        }

        /// <summary>Writes the store (it is also written on every change).</summary>
        public static void Save() { Write(); }

        private static void Set(string a_key, object a_value)
        {
            if (a_key == null) throw new ArgumentNullException("key");
            Values[a_key] = a_value;
            Write();
        }

        private static void Write()
        {
            Dictionary<string, object> l_values = Values;
            using MemoryStream l_stream = new MemoryStream();
            using (Utf8JsonWriter l_writer = new Utf8JsonWriter(l_stream, new JsonWriterOptions { Indented = true }))
            {
                l_writer.WriteStartObject();
                foreach (KeyValuePair<string, object> l_pair in l_values)
                {
                    l_writer.WriteStartObject(l_pair.Key);
                    switch (l_pair.Value)
                    {
                        case int l_i: l_writer.WriteString("type", "int"); l_writer.WriteNumber("value", l_i); break;
                        case float l_f: l_writer.WriteString("type", "float"); l_writer.WriteString("value", l_f.ToString("R", CultureInfo.InvariantCulture)); break;
                        default: l_writer.WriteString("type", "string"); l_writer.WriteString("value", (string)l_pair.Value); break;
                    }
                    l_writer.WriteEndObject();
                }
                l_writer.WriteEndObject();
            }
            Directory.CreateDirectory(Path.GetDirectoryName(s_path));
            string l_temp = s_path + ".tmp";
            File.WriteAllBytes(l_temp, l_stream.ToArray());
            File.Move(l_temp, s_path, true);
        }
    }

    /// <summary>Where the game's files are, and the few application calls the game makes.</summary>
    public static class Application
    {
        private static readonly List<string> s_openedURLs = new List<string>();

        /// <summary>Receives each message Debug logs, whether or not it is printed.</summary>
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Raised for each message Debug logs.</summary>
        public static event LogCallback logMessageReceived;

        internal static void RaiseLogMessage(string a_strMessage, LogType a_eType)
        {
            LogCallback l_callback = logMessageReceived;
            if (l_callback != null) l_callback(a_strMessage, string.Empty, a_eType);
        }

        /// <summary>UNITY_PERSISTENT_DATA_PATH, else LORROTEC in the local application data folder; created if missing.</summary>
        public static string persistentDataPath
        {
            get
            {
                string l_path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(l_path))
                    l_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "LORROTEC");
                Directory.CreateDirectory(l_path);
                return l_path;
            }
        }

        /// <summary>The folder holding the Resources folder (Unity's Assets folder).</summary>
        public static string dataPath
        {
            get { return Path.GetDirectoryName(Path.GetFullPath(Resources.FolderPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)); }
        }

        public static bool isPlaying { get { return true; } }

        /// <summary>Opens nothing: the URL is recorded in OpenedURLs.</summary>
        public static void OpenURL(string url)
        {
            s_openedURLs.Add(url);
            Debug.Log("Application.OpenURL: " + url);
        }

        /// <summary>Sets QuitRequested; the start program decides to stop.</summary>
        public static void Quit() { QuitRequested = true; }

        /// <summary>Not Unity's: the URLs OpenURL was given, oldest first.</summary>
        public static IReadOnlyList<string> OpenedURLs { get { return s_openedURLs; } }

        /// <summary>Not Unity's: true once Quit was called.</summary>
        public static bool QuitRequested { get; private set; }

        internal static void ResetState()
        {
            s_openedURLs.Clear();
            QuitRequested = false;
        }
    }
}
