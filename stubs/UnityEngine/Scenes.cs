// Stand-in for the Unity engine (not Unity itself): scenes. The host registers each scene's building
// code by name in place of a scene file.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keeps loaded scenes and queued async loads in static lists; a load runs the scene's
    /// registered building code, and each Progress call advances the queue.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal int handle;
        public string name { get; internal set; }

        public bool IsValid() => SceneManager.loaded.Contains(this);
    }

    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<Scene> loaded = new List<Scene>();
        internal static readonly List<(AsyncOperation, string)> loading = new List<(AsyncOperation, string)>();
        internal static Scene? building;
        internal static Scene active;
        static int handles;

        public static Scene GetActiveScene() => active;

        public static Scene GetSceneByName(string name) => loaded.FirstOrDefault(s => s.name == name);

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.IsValid())
            {
                return false;
            }
            active = scene;
            return true;
        }

        // Single replaces the loaded scenes and becomes active; Additive adds one beside them.
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single)
            {
                loaded.ToList().ForEach(Unload);
            }
            // The scene is built within this call, where Unity's LoadScene finishes on the next
            // frame.
            Scene scene = new Scene { handle = ++handles, name = sceneName };
            loaded.Add(scene);
            if (mode == LoadSceneMode.Single || !active.IsValid())
            {
                active = scene;
            }
            building = scene;
            try
            {
                builders[sceneName]();
            }
            finally
            {
                building = null;
            }
            foreach (GameObject root in GameObject.all.Where(g => g.scene.Equals(scene) && g.transform.parent == null && g.activeSelf).ToList())
            {
                root.Activate(true);
            }
        }

        // Reports progress up to 0.9 over the next frames, then loads the scene and is done.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation();
            loading.Add((operation, sceneName));
            return operation;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            // Unloads at once and returns a finished operation, where Unity unloads over later
            // frames.
            Unload(GetSceneByName(sceneName));
            return new AsyncOperation { isDone = true, progress = 1 };
        }

        static void Unload(Scene scene)
        {
            loaded.Remove(scene);
            foreach (GameObject root in GameObject.all.Where(g => g.scene.Equals(scene) && g.transform.parent == null).ToList())
            {
                root.Destroy();
            }
            if (active.Equals(scene))
            {
                active = loaded.FirstOrDefault();
            }
        }

        internal static void Progress()
        {
            foreach ((AsyncOperation operation, string sceneName) in loading.ToList())
            {
                if (operation.progress >= 0.9f)
                {
                    loading.Remove((operation, sceneName));
                    LoadScene(sceneName);
                    operation.isDone = true;
                }
                operation.progress = Math.Min(0.9f, operation.progress + 0.3f);
            }
        }
    }
}
