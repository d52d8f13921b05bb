// Stand-in for the Unity engine (not Unity's code): the frame loop, coroutines, game time, levels,
// resources, input, immediate-mode buttons and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The player loop that Unity runs; the start drives it.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<KeyValuePair<double, GameObject>> destroyAt = new List<KeyValuePair<double, GameObject>>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static double time;

        /// <summary>The builder of each level's objects, by level name, as its scene would hold them.</summary>
        public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        public static bool quit;

        public static IEnumerable<GameObject> Roots { get { return roots.ToArray(); } }

        /// <summary>Awake once, Start once before the first Update, then Update, coroutines and OnGUI,
        /// on every component of the objects active in the hierarchy.</summary>
        public static void Frame()
        {
            var live = new List<Component>();
            foreach (GameObject root in roots.ToArray()) Collect(root, live);
            foreach (Component c in live)
                if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
            foreach (Component c in live)
                if (!c.started && Alive(c)) { c.started = true; Send(c, "Start"); }
            foreach (Component c in live)
                if (Alive(c)) Send(c, "Update");
            foreach (Coroutine r in routines.ToArray())
                if (time >= r.resumeAt) Resume(r);
            GUI.shown.Clear();
            foreach (Component c in live)
                if (Alive(c)) Send(c, "OnGUI");
            GUI.tapped = null;
            foreach (var d in destroyAt.ToArray())
                if (time >= d.Key) { destroyAt.Remove(d); Remove(d.Value); }
            Input.heldLastFrame.Clear();
            Input.heldLastFrame.UnionWith(Input.held);
            time += Time.deltaTime;
        }

        /// <summary>Runs frames for that much game time, or until the game quits.</summary>
        public static void Run(float seconds)
        {
            for (double end = time + seconds; time < end && !quit; ) Frame();
        }

        internal static void Remove(GameObject go)
        {
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            roots.Remove(go);
            go.Destroy();
        }

        internal static void Resume(Coroutine r)
        {
            routines.Remove(r);
            if (r.owner.gameObject.destroyed) return;
            try
            {
                if (!r.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return;
            }
            var wait = r.routine.Current as WaitForSeconds;
            r.resumeAt = time + (wait != null ? wait.seconds : Time.deltaTime);
            routines.Add(r);
        }

        static bool Alive(Component c) { return c.gameObject.activeInHierarchy; }

        static void Collect(GameObject go, List<Component> into)
        {
            if (!go.activeSelf || go.destroyed) return;
            into.AddRange(go.components);
            foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, into);
        }

        /// <summary>Calls the message by name, private methods too, as Unity does; an exception is
        /// logged and the frame goes on.</summary>
        static void Send(Component c, string message)
        {
            MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            try
            {
                m.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        /// <summary>The fixed frame step.</summary>
        public const float deltaTime = 0.02f;
        public static float time { get { return (float)Engine.time; } }
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AtlasWord");
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static string loadedLevelName { get; private set; }

        /// <summary>Ends the current level's objects and builds the named level.</summary>
        public static void LoadLevel(string name)
        {
            foreach (GameObject go in Engine.Roots) Engine.Remove(go);
            loadedLevelName = name;
            Engine.levels[name]();
        }

        public static void Quit() { Engine.quit = true; }
    }

    /// <summary>The Resources folder's assets, which the start registers.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Keeps the object as the asset at that path, out of the scene.</summary>
        public static void Register(string path, GameObject prefab)
        {
            Engine.roots.Remove(prefab);
            assets[path] = prefab;
        }

        public static T Load<T>(string path) where T : Object
        {
            Object asset;
            return assets.TryGetValue(path, out asset) ? asset as T : null;
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>The keys that the start holds down.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();
        /// <summary>True only in the first frame that the key is held.</summary>
        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !heldLastFrame.Contains(key); }
    }

    public static class GUI
    {
        internal static string tapped;
        /// <summary>The texts of the buttons drawn in the last OnGUI pass.</summary>
        public static readonly HashSet<string> shown = new HashSet<string>();

        /// <summary>Taps the button with that text in the next OnGUI pass.</summary>
        public static void Tap(string text) { tapped = text; }

        public static bool Button(Rect position, string text)
        {
            shown.Add(text);
            return text == tapped;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
    }
}
