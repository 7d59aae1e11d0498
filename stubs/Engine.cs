// A plain stand-in for Unity's player loop and scene loading. The host (example/, the tests) registers
// the scenes it builds in code, then calls Frame once a frame; Reset begins again from an empty world.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static double time;

        public static void Frame(float deltaTime, string input)
        {
            Time.deltaTime = deltaTime;
            Input.inputString = input;
            time += deltaTime;
            SceneManager.LoadPending();

            List<MonoBehaviour> behaviours = GameObject.Active().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started).ToList())
            {
                if (!behaviour.gameObject.activeInHierarchy) continue;
                behaviour.Wake();
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && behaviour.gameObject.activeInHierarchy) behaviour.Call("Update");
            }

            while (true)
            {
                var due = invokes.Where(i => i.due <= time).OrderBy(i => i.due).FirstOrDefault();
                if (due.target == null) break;
                invokes.Remove(due);
                if (!due.target.gameObject.destroyed) due.target.Call(due.method);
            }
        }

        public static void Reset()
        {
            foreach (GameObject gameObject in GameObject.all) gameObject.destroyed = true;
            GameObject.all.Clear();
            invokes.Clear();
            time = 0;
            SceneManager.Reset();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Unity's Scene also has a path, a build index and more; this one carries only the name.
    /// </summary>
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        static string pending;

        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void LoadPending()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            foreach (GameObject gameObject in GameObject.all.Where(o => o.transform.parent == null && !o.kept).ToList())
            {
                Object.Destroy(gameObject);
            }
            Engine.Scenes[name]();
            sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            sceneLoaded = null;
            pending = null;
        }
    }
}
