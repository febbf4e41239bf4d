// Stand-in for the parts of Unity's UnityEngine API that the game's scripts call. UnityPlayer.cs
// runs them the way the Unity player would; what a person would see or hear is printed as a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null and reads as false.
        public static implicit operator bool(Object exists) { return !IsNull(exists); }
        public static bool operator ==(Object x, Object y) { return IsNull(x) ? IsNull(y) : !IsNull(y) && ReferenceEquals(x, y); }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.IsDestroyed; }
        internal virtual bool IsDestroyed { get { return destroyed; } }

        public static Object FindObjectOfType(Type type)
        {
            return UnityPlayer.objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static void Destroy(Object obj)
        {
            // Destruction takes effect at once here, unlike Unity, which destroys the object after
            // the current Update loop.
            if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); return; }
            var go = (GameObject)obj;
            foreach (var child in UnityPlayer.objects.Where(o => ReferenceEquals(o.transform.parent, go.transform)).ToList()) Destroy(child);
            go.destroyed = true;
            UnityPlayer.objects.Remove(go);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as GameObject) ?? ((Component)target).gameObject).keep = true;
        }

        // Only GameObjects are instantiated here: a copy of the object and its behaviours, awoken at once.
        public static T Instantiate<T>(T original) where T : Object
        {
            // Child objects are not copied and Awake runs even when the clone is inactive, unlike
            // Unity, which clones the whole hierarchy and waits for activation before Awake.
            var source = (GameObject)(Object)original;
            var clone = new GameObject(source.name + "(Clone)") { active = source.active };
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)c.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            Debug.Log("Spawned " + clone.name);
            UnityPlayer.Awaken(clone.components.OfType<MonoBehaviour>().ToList(), false);
            return (T)(Object)clone;
        }
    }

    public class GameObject : Object
    {
        internal bool active = true, keep;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            UnityPlayer.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// No OnEnable or OnDisable is sent here, unlike Unity, which sends them when the active
        /// state changes.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake is not sent here, unlike Unity, which calls it at once when a component is
            // added to an active object.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public static GameObject Find(string name)
        {
            return UnityPlayer.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool IsDestroyed { get { return destroyed || gameObject.destroyed; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        public Transform parent { get; set; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) { Debug.Log(message); }

        // The method is found by name, private ones included, and runs after time scaled seconds.
        public void Invoke(string methodName, float time)
        {
            UnityPlayer.After(this, time, () => UnityPlayer.Send(this, methodName));
        }

        /// <summary>
        /// Nothing is returned here, unlike Unity, which returns a Coroutine that can be stopped.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { UnityPlayer.Step(this, routine); }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) { Debug.Log("Sound: " + clip.name); }
        public void Play() { Debug.Log("Music: " + name + " plays"); }
        public void Stop() { Debug.Log("Music: " + name + " stops"); }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out var v) && v is float f ? f : 0f; }
        public static string GetString(string key) { return values.TryGetValue(key, out var v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        // Set at the start of each frame: the frame's time times timeScale.
        public static float deltaTime { get; internal set; }
    }

    public class AsyncOperation
    {
        internal int scene;
        public float progress { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel { get { return UnityPlayer.scene; } }
        public static AsyncOperation LoadLevelAsync(int index) { return UnityPlayer.LoadAsync(index); }
        public static AsyncOperation LoadLevelAsync(string name) { return UnityPlayer.LoadAsync(UnityPlayer.SceneIndex(name)); }
        public static void OpenURL(string url) { Debug.Log("Opening URL " + url); }
        public static void Quit()
        {
            Debug.Log("Application quits");
            UnityPlayer.quit = true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
