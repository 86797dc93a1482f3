// Stand-in for Anti-Cheat Toolkit's ObscuredPrefs (CodeStage's Anti-Cheat Toolkit, a Unity
// library, not available here): a PlayerPrefs-like store kept on disk in its own file,
// obscuredprefs.json under Application.persistentDataPath, written on each Set so that a new
// process sees it. Nothing is encrypted: it is a stand-in, not a protection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>Saved settings by key, like PlayerPrefs but in its own file; plain JSON, not encrypted.</summary>
    public static class ObscuredPrefs
    {
        private const string FileName = "obscuredprefs.json";
        private static readonly object s_Lock = new object();
        // Each value is kept as "type:text" (types int, float, string, bool), so a getter of
        // another type sees the key as absent and gives its default, as PlayerPrefs does.
        private static Dictionary<string, string> s_Values;
        // The file the values were read from, fixed until Reload, as PlayerPrefs does.
        private static string s_Path;

        /// <summary>Forgets what is in memory and reads the file again, from persistentDataPath as it is now (for tests after the data folder changes).</summary>
        public static void Reload()
        {
            lock (s_Lock)
            {
                s_Values = null;
                Load();
            }
        }

        private static Dictionary<string, string> Load()
        {
            if (s_Values != null) return s_Values;
            s_Values = new Dictionary<string, string>();
            s_Path = Path.Combine(UnityEngine.Application.persistentDataPath, FileName);
            string path = s_Path;
            if (File.Exists(path))
            {
                try
                {
                    var read = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
                    if (read != null) s_Values = read;
                }
                catch (JsonException)
                {
                    // A damaged file counts as empty, as a damaged PlayerPrefs store would.
                }
            }
            return s_Values;
        }

        private static void Set(string key, string type, string text)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            lock (s_Lock)
            {
                Load()[key] = type + ":" + text;
                string path = s_Path;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                string tmp = path + ".tmp";
                File.WriteAllText(tmp, JsonSerializer.Serialize(s_Values));
                File.Move(tmp, path, true);
            }
        }

        private static bool TryGet(string key, string type, out string text)
        {
            text = null;
            if (key == null) return false;
            lock (s_Lock)
            {
                string stored;
                if (!Load().TryGetValue(key, out stored) || !stored.StartsWith(type + ":", StringComparison.Ordinal)) return false;
                text = stored.Substring(type.Length + 1);
                return true;
            }
        }

        /// <summary>True if a value of any type is saved under the key.</summary>
        public static bool HasKey(string key)
        {
            if (key == null) return false;
            lock (s_Lock) return Load().ContainsKey(key);
        }

        /// <summary>Saves an int.</summary>
        public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }

        /// <summary>The int saved under the key, or 0.</summary>
        public static int GetInt(string key) { return GetInt(key, 0); }

        /// <summary>The int saved under the key, or defaultValue.</summary>
        public static int GetInt(string key, int defaultValue)
        {
            string t;
            return TryGet(key, "int", out t) ? int.Parse(t, CultureInfo.InvariantCulture) : defaultValue;
        }

        /// <summary>Saves a float.</summary>
        public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }

        /// <summary>The float saved under the key, or 0.</summary>
        public static float GetFloat(string key)
        {
            string t;
            return TryGet(key, "float", out t) ? float.Parse(t, CultureInfo.InvariantCulture) : 0f;
        }

        /// <summary>Saves a string (null is saved as empty).</summary>
        public static void SetString(string key, string value) { Set(key, "string", value ?? string.Empty); }

        /// <summary>The string saved under the key, or "".</summary>
        public static string GetString(string key) { return GetString(key, string.Empty); }

        /// <summary>The string saved under the key, or defaultValue.</summary>
        public static string GetString(string key, string defaultValue)
        {
            string t;
            return TryGet(key, "string", out t) ? t : defaultValue;
        }

        /// <summary>Saves a bool.</summary>
        public static void SetBool(string key, bool value) { Set(key, "bool", value ? "1" : "0"); }

        /// <summary>The bool saved under the key, or false.</summary>
        public static bool GetBool(string key) { return GetBool(key, false); }

        /// <summary>The bool saved under the key, or defaultValue.</summary>
        public static bool GetBool(string key, bool defaultValue)
        {
            string t;
            return TryGet(key, "bool", out t) ? t == "1" : defaultValue;
        }
    }
}
