// Stand-in for what the Unity player does for the scripts: it builds scenes, sends Awake,
// OnApplicationPause, Start and Update, runs Invoke timers and coroutines on scaled time, loads
// scenes asynchronously and keeps DontDestroyOnLoad objects across them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class UnityPlayer
    {
        public const float FrameTime = 1f / 30;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static (string name, Action build)[] scenes;
        static AsyncOperation loading;
        internal static int scene;
        public static bool quit { get; internal set; }

        class Timer
        {
            public MonoBehaviour owner;
            public float left;
            public Action act;
        }

        /// <summary>
        /// A fresh start of the app: nothing from an earlier run is left, then scene 0 is built.
        /// </summary>
        public static void Launch(params (string name, Action build)[] sceneBuilders)
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            timers.Clear();
            loading = null;
            quit = false;
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1f;
            Advertisements.Advertisement.Reset();
            Heyzap.HZIncentivizedAd.Reset();
            Heyzap.HZVideoAd.Reset();
            scenes = sceneBuilders;
            Load(0);
        }

        /// <summary>A prefab: an object that is in no scene, for Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        internal static int SceneIndex(string name) { return Array.FindIndex(scenes, s => s.name == name); }

        internal static AsyncOperation LoadAsync(int index)
        {
            Debug.Log("Loading scene " + scenes[index].name);
            return loading = new AsyncOperation { scene = index };
        }

        static void Load(int index)
        {
            foreach (var o in objects.Where(o => !Root(o).keep).ToList()) Object.Destroy(o);
            scene = index;
            loading = null;
            int before = objects.Count;
            scenes[index].build();
            Awaken(objects.Skip(before).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(), true);
            Debug.Log("Scene " + scenes[index].name + " loaded");
        }

        static GameObject Root(GameObject o) { return o.transform.parent == null ? o : Root(o.transform.parent.gameObject); }

        internal static void Awaken(List<MonoBehaviour> born, bool sendPause)
        {
            foreach (var b in born) if (b) Send(b, "Awake");
            if (sendPause) foreach (var b in born) if (b) Send(b, "OnApplicationPause", false);
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>One frame: a pending scene load goes on, then Start, Update, timers and coroutines.</summary>
        public static void Frame()
        {
            if (loading != null)
            {
                if (loading.progress >= 0.9f) Load(loading.scene);
                else loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
            }
            Time.deltaTime = FrameTime * Time.timeScale;
            foreach (var b in Behaviours()) if (b && !b.started) { b.started = true; Send(b, "Start"); }
            foreach (var b in Behaviours()) if (b && b.started && b.gameObject.activeInHierarchy) Send(b, "Update");
            var now = timers.ToList();
            foreach (var t in now) t.left -= Time.deltaTime;
            foreach (var t in now.Where(t => t.left <= 0.0001f))
            {
                timers.Remove(t);
                if (ReferenceEquals(t.owner, null) || t.owner) Guard(t.act);
            }
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime) && !quit; i++) Frame();
        }

        /// <summary>The app goes to the background (true) or comes back (false).</summary>
        public static void Pause(bool paused)
        {
            Debug.Log(paused ? "App goes to the background" : "App comes back");
            foreach (var b in Behaviours()) Send(b, "OnApplicationPause", paused);
        }

        internal static void After(MonoBehaviour owner, float seconds, Action act)
        {
            timers.Add(new Timer { owner = owner, left = seconds, act = act });
        }

        /// <summary>Runs on the next frame whatever timeScale is, as an ad service's callbacks do.</summary>
        internal static void Later(Action act) { After(null, 0f, act); }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            bool more = false;
            Guard(() => more = routine.MoveNext());
            if (more) After(owner, routine.Current is WaitForSeconds w ? w.seconds : 0f, () => Step(owner, routine));
        }

        /// <summary>Calls a method by name, private ones included, as Unity sends its messages.</summary>
        public static bool Send(MonoBehaviour target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args.Select(a => a.GetType()).ToArray(), null);
            if (m == null) return false;
            Guard(() => m.Invoke(target, args));
            return true;
        }

        // As in Unity, an exception is logged and the game goes on.
        static void Guard(Action act)
        {
            try { act(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.Log("Exception: " + e.GetType().Name + ": " + e.Message);
            }
        }

        /// <summary>Prints every active object of the scene, indented under its parent, with its UI state.</summary>
        public static void Show()
        {
            foreach (var o in objects.Where(o => o.transform.parent == null)) Show(o, "");
        }

        static void Show(GameObject o, string indent)
        {
            if (!o.activeSelf) return;
            string line = indent + o.name;
            foreach (var c in o.components)
            {
                if (c is Text t) line += " \"" + t.text.Replace("\n", "\\n") + "\"";
                if (c is Image i) line += " fill " + i.fillAmount.ToString("0.00");
                if (c is Toggle g) line += g.isOn ? " [on]" : " [off]";
                if (c is Button b) line += b.interactable ? " (enabled)" : " (disabled)";
            }
            Debug.Log(line);
            foreach (var child in objects.Where(c => ReferenceEquals(c.transform.parent, o.transform))) Show(child, indent + "  ");
        }

        public static void PrintPrefs()
        {
            foreach (var p in PlayerPrefs.values) Debug.Log(p.Key + " = " + p.Value);
        }
    }
}
