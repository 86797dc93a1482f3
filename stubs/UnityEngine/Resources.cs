// Stand-in for UnityEngine.Resources, TextAsset and ScriptableObject (Unity engine, not available
// here). Resources.Load reads text assets from a Resources folder: the environment variable
// UNITY_RESOURCES_PATH when set, else "Resources" beside the running assembly. A path
// ("Data/Fielders") names a file with any text extension (.json .txt .xml .bytes .csv ...), found
// case-insensitively, and gives a TextAsset; a ".asset" file (JSON naming its class in "m_Script")
// gives that ScriptableObject. Anything else (sprites, prefabs, animator controllers)
// is null unless the start program or a test registered it with RegisterAsset, as Unity gives null
// for a missing asset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    /// <summary>Loads assets by path from the Resources folder.</summary>
    public static class Resources
    {
        private static readonly string[] s_textExtensions = { ".json", ".txt", ".xml", ".bytes", ".csv", ".html", ".htm", ".yaml", ".yml", ".fnt" };
        private static readonly Dictionary<string, Object> s_registered = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, TextAsset> s_textCache = new Dictionary<string, TextAsset>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, Object> s_scriptableCache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Not Unity's: the Resources folder (UNITY_RESOURCES_PATH, else Resources beside the assembly).</summary>
        public static string FolderPath
        {
            get
            {
                string l_path = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
                return string.IsNullOrEmpty(l_path) ? Path.Combine(AppContext.BaseDirectory, "Resources") : l_path;
            }
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        /// <summary>The asset at the path if it is of the type; null when there is none.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            string l_key = Normalize(path);
            if (s_registered.TryGetValue(l_key, out Object l_registered) && l_registered && systemTypeInstance.IsInstanceOfType(l_registered))
                return l_registered;
            Object l_scriptable = LoadScriptableAsset(l_key, systemTypeInstance);
            if (l_scriptable) return l_scriptable;
            if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
            if (s_textCache.TryGetValue(l_key, out TextAsset l_cached) && l_cached) return l_cached;
            string l_file = FindFile(l_key);
            if (l_file == null) return null;
            TextAsset l_asset = new TextAsset(File.ReadAllBytes(l_file)) { name = Path.GetFileNameWithoutExtension(l_file) };
            s_textCache[l_key] = l_asset;
            return l_asset;
        }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        /// <summary>Loads now; the request is done in the next frame.</summary>
        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }

        public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest { m_asset = Load(path, type) }; }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }

        /// <summary>Nothing to free here; the operation is done in the next frame.</summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

        /// <summary>
        /// Not Unity's: makes an asset loadable at the path (e.g. a prefab GameObject built in code).
        /// A GameObject registered here leaves the scene: it and its children become an asset that
        /// gets no messages, and Instantiate makes live copies of it.
        /// </summary>
        public static void RegisterAsset(string path, Object asset)
        {
            if (asset is GameObject l_go) l_go.MarkAsAsset();
            else if (asset is Component l_comp) l_comp.gameObject.MarkAsAsset();
            s_registered[Normalize(path)] = asset;
        }

        internal static void ResetAssets()
        {
            foreach (Object l_asset in s_registered.Values)
            {
                GameObject l_go = l_asset as GameObject ?? (l_asset as Component)?.gameObject;
                if (!ReferenceEquals(l_go, null)) foreach (GameObject l_each in GameObject.Descendants(l_go, true)) EngineLoop.MarkDestroyed(l_each);
                else if (!ReferenceEquals(l_asset, null)) l_asset.m_destroyed = true;
            }
            s_registered.Clear();
            s_textCache.Clear();
            s_scriptableCache.Clear();
        }

        /// <summary>
        /// A ScriptableObject asset: a ".asset" file holding JsonUtility's JSON of the object with
        /// "m_Script" naming its class, as Unity's .asset names its script. Loaded once, like Unity's.
        /// </summary>
        private static Object LoadScriptableAsset(string a_key, Type a_type)
        {
            if (s_scriptableCache.TryGetValue(a_key, out Object l_cached) && l_cached) return a_type.IsInstanceOfType(l_cached) ? l_cached : null;
            string l_file = FindFile(a_key, new[] { ".asset" });
            if (l_file == null) return null;
            string l_json = File.ReadAllText(l_file);
            string l_script = System.Text.Json.JsonDocument.Parse(l_json).RootElement.GetProperty("m_Script").GetString();
            Type l_class = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(l_script)).FirstOrDefault(t => t != null && typeof(ScriptableObject).IsAssignableFrom(t));
            if (l_class == null) return null;
            Object l_asset = (Object)JsonUtility.FromJson(l_json, l_class);
            l_asset.name = Path.GetFileNameWithoutExtension(l_file);
            s_scriptableCache[a_key] = l_asset;
            return a_type.IsInstanceOfType(l_asset) ? l_asset : null;
        }

        private static string Normalize(string a_path) { return a_path.Replace('\\', '/').Trim('/'); }

        private static string FindFile(string a_path) { return FindFile(a_path, s_textExtensions); }

        private static string FindFile(string a_path, string[] a_extensions)
        {
            string[] l_parts = a_path.Split('/');
            string l_dir = FolderPath;
            for (int i = 0; i < l_parts.Length - 1; i++)
            {
                if (!Directory.Exists(l_dir)) return null;
                string l_next = Path.Combine(l_dir, l_parts[i]);
                if (!Directory.Exists(l_next))
                    l_next = Directory.EnumerateDirectories(l_dir).FirstOrDefault(d => string.Equals(Path.GetFileName(d), l_parts[i], StringComparison.OrdinalIgnoreCase));
                if (l_next == null) return null;
                l_dir = l_next;
            }
            if (!Directory.Exists(l_dir)) return null;
            string l_name = l_parts[l_parts.Length - 1];
            string[] l_candidates = Directory.EnumerateFiles(l_dir)
                .Where(f => a_extensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), l_name, StringComparison.OrdinalIgnoreCase))
                .OrderBy(f => Path.GetFileNameWithoutExtension(f) == l_name ? 0 : 1)
                .ToArray();
            return l_candidates.Length == 0 ? null : l_candidates[0];
        }
    }

    /// <summary>A text file asset: its text and bytes.</summary>
    public class TextAsset : Object
    {
        private readonly byte[] m_bytes;

        public TextAsset() : this("") { }

        public TextAsset(string text) { m_bytes = Encoding.UTF8.GetBytes(text ?? ""); }

        internal TextAsset(byte[] a_bytes) { m_bytes = a_bytes ?? new byte[0]; }

        /// <summary>The contents as UTF-8 text (without a byte order mark).</summary>
        public string text
        {
            get
            {
                int l_skip = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_bytes, l_skip, m_bytes.Length - l_skip);
            }
        }

        public byte[] bytes { get { return (byte[])m_bytes.Clone(); } }

        public override string ToString() { return text; }
    }

    /// <summary>A data asset that is not attached to a GameObject.</summary>
    public class ScriptableObject : Object
    {
        /// <summary>A new instance; its Awake and OnEnable run, as in Unity.</summary>
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject l_obj = (ScriptableObject)Activator.CreateInstance(type, true);
            Messages.Send(l_obj, "Awake");
            Messages.Send(l_obj, "OnEnable");
            return l_obj;
        }

        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
    }
}
