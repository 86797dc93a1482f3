// Stand-in for UnityEngine.SceneManagement's SceneManager, Scene and LoadSceneMode (Unity engine,
// not available here). Scenes have no content files here: this is bookkeeping of the loaded scenes
// by name and build index. A load finishes at the start of the next frame (as LoadScene does in
// Unity); loading in Single mode destroys every object not marked DontDestroyOnLoad and unloads the
// other scenes; sceneLoaded is then raised, and objects created by its handlers belong to the new
// scene (that is how the start program can build a scene's content). Build indexes come from
// SetBuildScenes (not Unity's); a name not in that list is appended to it when loaded.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    /// <summary>Whether a load replaces the loaded scenes or adds to them.</summary>
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1,
    }

    /// <summary>A handle to a scene; invalid (buildIndex -1, name null) once it is not loaded.</summary>
    public struct Scene : IEquatable<Scene>
    {
        private readonly int m_Handle;

        internal Scene(int a_handle) { m_Handle = a_handle; }

        public int handle { get { return m_Handle; } }

        private SceneManager.SceneInfo Info { get { return SceneManager.GetInfo(m_Handle); } }

        public bool IsValid() { return Info != null; }

        public string name { get { return Info?.m_name; } }

        public string path { get { return Info == null ? null : "Assets/Scenes/" + Info.m_name + ".unity"; } }

        public int buildIndex { get { return Info?.m_buildIndex ?? -1; } }

        public bool isLoaded { get { return Info != null; } }

        public int rootCount { get { return GetRootGameObjects().Length; } }

        /// <summary>The live root objects of the scene.</summary>
        public GameObject[] GetRootGameObjects()
        {
            int l_handle = m_Handle;
            return EngineLoop.s_gameObjects.Where(go => !go.m_destroyed && go.m_transform.m_parent == null && go.m_sceneHandle == l_handle).ToArray();
        }

        public bool Equals(Scene other) { return m_Handle == other.m_Handle; }

        public override bool Equals(object other) { return other is Scene l_s && Equals(l_s); }

        public override int GetHashCode() { return m_Handle; }

        public static bool operator ==(Scene lhs, Scene rhs) { return lhs.m_Handle == rhs.m_Handle; }

        public static bool operator !=(Scene lhs, Scene rhs) { return lhs.m_Handle != rhs.m_Handle; }
    }

    /// <summary>Loads and unloads scenes (bookkeeping only).</summary>
    public static class SceneManager
    {
        internal sealed class SceneInfo
        {
            public int m_handle;
            public string m_name;
            public int m_buildIndex;
        }

        internal const int DontDestroyOnLoadHandle = -1;
        private static readonly SceneInfo s_dontDestroyOnLoad = new SceneInfo { m_handle = DontDestroyOnLoadHandle, m_name = "DontDestroyOnLoad", m_buildIndex = -1 };
        private static readonly List<string> s_buildScenes = new List<string>();
        private static readonly List<SceneInfo> s_loaded = new List<SceneInfo>();
        private static int s_nextHandle;
        private static int s_activeHandle;
        private static int s_creationHandle;

        static SceneManager() { ResetScenes(); }

        /// <summary>Raised after a scene is loaded; objects its handlers create belong to that scene.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Raised after a scene is unloaded.</summary>
        public static event Action<Scene> sceneUnloaded;

        public static int sceneCount { get { return s_loaded.Count; } }

        public static int sceneCountInBuildSettings { get { return s_buildScenes.Count; } }

        /// <summary>Not Unity's: the scene names in build order (index 0 first), like Unity's build settings.</summary>
        public static void SetBuildScenes(params string[] a_names)
        {
            s_buildScenes.Clear();
            if (a_names != null) s_buildScenes.AddRange(a_names);
        }

        public static Scene GetActiveScene() { return new Scene(s_activeHandle); }

        public static bool SetActiveScene(Scene scene)
        {
            if (GetInfo(scene.handle) == null || scene.handle == DontDestroyOnLoadHandle) return false;
            s_activeHandle = scene.handle;
            return true;
        }

        public static Scene GetSceneAt(int index) { return new Scene(s_loaded[index].m_handle); }

        /// <summary>The loaded scene of that name, or an invalid Scene.</summary>
        public static Scene GetSceneByName(string name)
        {
            SceneInfo l_info = s_loaded.FirstOrDefault(s => s.m_name == name);
            return new Scene(l_info?.m_handle ?? 0);
        }

        public static Scene GetSceneByBuildIndex(int buildIndex)
        {
            SceneInfo l_info = s_loaded.FirstOrDefault(s => s.m_buildIndex == buildIndex);
            return new Scene(l_info?.m_handle ?? 0);
        }

        /// <summary>Loads the scene at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName, mode); }

        public static void LoadScene(int sceneBuildIndex) { LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single); }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadSceneAsync(sceneBuildIndex, mode); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (string.IsNullOrEmpty(sceneName)) { Debug.LogError("Cannot load a scene without a name."); return null; }
            int l_index = s_buildScenes.IndexOf(sceneName);
            if (l_index < 0) { s_buildScenes.Add(sceneName); l_index = s_buildScenes.Count - 1; }
            return StartLoad(sceneName, l_index, mode);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single); }

        /// <summary>Loads by build index; without a build list the scene is named "Scene" + index.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            if (sceneBuildIndex < 0 || (s_buildScenes.Count > 0 && sceneBuildIndex >= s_buildScenes.Count))
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it is not in the build list.");
                return null;
            }
            string l_name = sceneBuildIndex < s_buildScenes.Count ? s_buildScenes[sceneBuildIndex] : "Scene" + sceneBuildIndex;
            return StartLoad(l_name, sceneBuildIndex, mode);
        }

        private static AsyncOperation StartLoad(string a_name, int a_buildIndex, LoadSceneMode a_mode)
        {
            AsyncOperation l_op = new AsyncOperation { m_isSceneLoad = true };
            l_op.m_onComplete = () => CompleteLoad(a_name, a_buildIndex, a_mode);
            return l_op;
        }

        private static void CompleteLoad(string a_name, int a_buildIndex, LoadSceneMode a_mode)
        {
            SceneInfo l_info = new SceneInfo { m_handle = ++s_nextHandle, m_name = a_name, m_buildIndex = a_buildIndex };
            List<SceneInfo> l_unloaded = new List<SceneInfo>();
            if (a_mode == LoadSceneMode.Single)
            {
                foreach (GameObject l_go in EngineLoop.s_gameObjects.ToArray())
                    if (!l_go.m_destroyed && l_go.m_transform.m_parent == null && l_go.m_sceneHandle != DontDestroyOnLoadHandle)
                        EngineLoop.DestroyNow(l_go);
                l_unloaded.AddRange(s_loaded);
                s_loaded.Clear();
                s_loaded.Add(l_info);
                s_activeHandle = l_info.m_handle;
                Time.s_levelLoadTime = Time.s_time;
            }
            else
            {
                s_loaded.Add(l_info);
            }
            foreach (SceneInfo l_old in l_unloaded) RaiseUnloaded(l_old);
            int l_previous = s_creationHandle;
            s_creationHandle = l_info.m_handle;
            try
            {
                foreach (Action<Scene, LoadSceneMode> l_handler in sceneLoaded?.GetInvocationList() ?? new Delegate[0])
                {
                    try { l_handler(new Scene(l_info.m_handle), a_mode); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            }
            finally { s_creationHandle = l_previous; }
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }

        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) { return UnloadSceneAsync(GetSceneByBuildIndex(sceneBuildIndex)); }

        /// <summary>Unloads the scene (destroying its objects) at the start of the next frame; null if it is not loaded or is the last one.</summary>
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            SceneInfo l_info = s_loaded.FirstOrDefault(s => s.m_handle == scene.handle);
            if (l_info == null) { Debug.LogError("Scene to unload is invalid."); return null; }
            if (s_loaded.Count == 1) { Debug.LogError("Unloading the last loaded scene " + l_info.m_name + " is not supported."); return null; }
            AsyncOperation l_op = new AsyncOperation();
            l_op.m_onComplete = () =>
            {
                if (!s_loaded.Remove(l_info)) return;
                foreach (GameObject l_go in EngineLoop.s_gameObjects.ToArray())
                    if (!l_go.m_destroyed && l_go.m_transform.m_parent == null && l_go.m_sceneHandle == l_info.m_handle)
                        EngineLoop.DestroyNow(l_go);
                if (s_activeHandle == l_info.m_handle) s_activeHandle = s_loaded.Count > 0 ? s_loaded[0].m_handle : 0;
                RaiseUnloaded(l_info);
            };
            return l_op;
        }

        private static void RaiseUnloaded(SceneInfo a_info)
        {
            foreach (Action<Scene> l_handler in sceneUnloaded?.GetInvocationList() ?? new Delegate[0])
            {
                try { l_handler(new Scene(a_info.m_handle)); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        internal static SceneInfo GetInfo(int a_handle)
        {
            if (a_handle == DontDestroyOnLoadHandle) return s_dontDestroyOnLoad;
            return s_loaded.FirstOrDefault(s => s.m_handle == a_handle);
        }

        /// <summary>The scene new objects go to: the scene being loaded while its handlers run, else the active scene.</summary>
        internal static int CreationSceneHandle { get { return s_creationHandle != 0 ? s_creationHandle : s_activeHandle; } }

        /// <summary>Back to one empty scene named "Untitled" (the build list is kept).</summary>
        internal static void ResetScenes()
        {
            s_loaded.Clear();
            s_creationHandle = 0;
            SceneInfo l_untitled = new SceneInfo { m_handle = ++s_nextHandle, m_name = "Untitled", m_buildIndex = -1 };
            s_loaded.Add(l_untitled);
            s_activeHandle = l_untitled.m_handle;
        }
    }
}
