// Engine stand-in: scenes. No scene files exist here, so a loaded scene starts empty; loading destroys what
// is not marked DontDestroyOnLoad and makes the named scene active.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// LoadScene only records a request, and ProcessPending carries it out later. A single-mode
    /// load destroys root objects not marked to stay and makes the named scene active, and the
    /// active scene is the only one kept.
    /// </summary>
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly string m_name;
        readonly int m_index;
        internal Scene(string name, int index) { m_name = name; m_index = index; }
        public string name { get { return m_name ?? ""; } }
        public int buildIndex { get { return m_name != null ? m_index : -1; } }
        public string path { get { return "Assets/Scenes/" + name + ".unity"; } }
        public bool isLoaded { get { return m_name != null; } }
        public bool IsValid() { return m_name != null; }
        public int rootCount { get { return GetRootGameObjects().Length; } }
        public GameObject[] GetRootGameObjects() { return EngineLoop.AllObjects.Where(g => g.transform.parent == null).ToArray(); }
        public static bool operator ==(Scene a, Scene b) { return a.m_name == b.m_name; }
        public static bool operator !=(Scene a, Scene b) { return a.m_name != b.m_name; }
        public override bool Equals(object o) { return o is Scene s && s == this; }
        public override int GetHashCode() { return name.GetHashCode(); }
    }

    public static class SceneManager
    {
        static readonly List<string> names = new List<string>();
        static Scene active = new Scene("", 0);
        static string pending;
        static LoadSceneMode pendingMode;
        static AsyncOperation pendingOp;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;
        /// <summary>
        /// Always 1 here, and GetSceneAt ignores its index; in Unity both reflect every loaded
        /// scene, additive ones included.
        /// </summary>
        public static int sceneCount { get { return 1; } }
        public static int sceneCountInBuildSettings { get { return names.Count; } }

        static int IndexOf(string name)
        {
            int i = names.IndexOf(name);
            if (i < 0) { names.Add(name); i = names.Count - 1; }
            return i;
        }
        /// <summary>Names the scene that the player starts in (the engine's first scene in the build).</summary>
        public static void SetStartScene(string name) { active = new Scene(name, IndexOf(name)); }

        public static Scene GetActiveScene() { return active; }
        public static bool SetActiveScene(Scene scene) { active = scene; return true; }
        public static Scene GetSceneByName(string name) { return name == active.name ? active : default; }
        public static Scene GetSceneAt(int index) { return active; }
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { pending = sceneName; pendingMode = mode; }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(NameOf(sceneBuildIndex), mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            LoadScene(sceneName, mode);
            return pendingOp = new AsyncOperation();
        }
        /// <summary>
        /// Completes at once without unloading anything, unlike Unity.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName) { var op = new AsyncOperation(); op.Complete(); return op; }
        static string NameOf(int index) { return index < names.Count ? names[index] : "Scene" + index; }

        internal static void ProcessPending()
        {
            if (pending == null) return;
            string name = pending; var mode = pendingMode; var op = pendingOp;
            pending = null; pendingOp = null;
            Scene old = active;
            if (mode == LoadSceneMode.Single)
            {
                foreach (var go in EngineLoop.AllObjects.ToArray())
                    if (go.transform.parent == null && !go.dontDestroy) EngineLoop.DestroyNow(go);
                sceneUnloaded?.Invoke(old);
                active = new Scene(name, IndexOf(name));
                Time.levelLoadTime = Time.time;
            }
            sceneLoaded?.Invoke(new Scene(name, IndexOf(name)), mode);
            if (mode == LoadSceneMode.Single) activeSceneChanged?.Invoke(old, active);
            op?.Complete();
        }
        internal static void Reset() { pending = null; pendingOp = null; active = new Scene("", 0); }
    }
}
