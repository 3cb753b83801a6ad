// Stand-in for the Unity engine's player loop, input, time, randomness and scene loading: only the
// members the scripts and the example call. The host registers a builder for each scene, starts
// one, then runs frames with the keys held in each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        internal static string nextScene;
        public static string scene;

        public static void AddScene(string name, Action build)
        {
            builders[name] = build;
        }

        /// <summary>
        /// Destroys every object, kept ones too, releases all keys and loads the scene.
        /// </summary>
        public static void Start(string sceneName)
        {
            objects.ForEach(Object.Destroy);
            held = new HashSet<KeyCode>();
            Load(sceneName);
        }

        public static void Frame(float deltaTime, params KeyCode[] keys)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> live = Live().ToList();
            foreach (MonoBehaviour component in live.Where(c => !c.started))
            {
                component.started = true;
                Call(component, "Start");
            }
            live.ForEach(c => Call(c, "Update"));
            if (nextScene != null)
            {
                Load(nextScene);
            }
        }

        internal static IEnumerable<MonoBehaviour> Live()
        {
            return objects.Where(o => !o.destroyed).SelectMany(o => o.components).Where(c => !c.destroyed);
        }

        static void Load(string sceneName)
        {
            nextScene = null;
            scene = sceneName;
            objects.Where(o => !o.kept).ToList().ForEach(Object.Destroy);
            objects.RemoveAll(o => o.destroyed);
            int first = objects.Count;
            builders[sceneName]();
            objects.Skip(first).SelectMany(o => o.components).ToList().ForEach(c => Call(c, "Awake"));
        }

        static void Call(MonoBehaviour component, string method)
        {
            if (!component.destroyed)
            {
                component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Return, Escape, A, F, H, V, F1 }

    public static class Input
    {
        public static bool anyKeyDown => Engine.held.Any(k => !Engine.before.Contains(k));
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.held.Contains(key) && !Engine.before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !Engine.held.Contains(key) && Engine.before.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>
        /// A whole number from min up to, but not including, max; min when max is not above it.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max > min ? generator.Next(min, max) : min;
        }
    }

    public static class Application
    {
        /// <summary>
        /// Set by Quit for the host to act on.
        /// </summary>
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.nextScene = sceneName;
        }
    }
}
