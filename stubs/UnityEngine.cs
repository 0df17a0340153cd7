// Stand-in for the Unity engine, which does not run here: only the members that the game calls, and a
// frame loop (Engine) that the host program drives in its place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The scene and its frames, driven by the host: one call runs a frame, one clears the scene.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        static IEnumerable<GameObject> Tree(GameObject o) => new[] { o }.Concat(o.transform.children.SelectMany(c => Tree(c.gameObject)));
        public static IEnumerable<GameObject> Objects() => roots.ToList().SelectMany(Tree);

        public static void Frame()
        {
            var running = coroutines.ToList();
            var live = Objects().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => !b.awoken)) { b.awoken = true; b.Call("Awake"); }
            foreach (var b in live.Where(b => !b.started && b.enabled)) { b.started = true; b.Call("Start"); }
            foreach (var b in live.Where(b => b.started && b.enabled && b.gameObject.activeInHierarchy)) b.Call("Update");
            foreach (var c in running.Where(coroutines.Contains)) c.Step();
            Application.FinishLoad();
        }

        public static void Clear() { roots.Clear(); coroutines.Clear(); }
    }

    public class GameObject
    {
        public string name, tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.roots.Add(this); }
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// A method no component defines is skipped silently here, unlike Unity, whose SendMessage
        /// logs an error when no receiver exists.
        /// </summary>
        public void SendMessage(string method, object value) { foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(method, value); }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal object Call(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

        public Coroutine StartCoroutine(string method) => StartCoroutine((IEnumerator)Call(method));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            if (routine.MoveNext()) Engine.coroutines.Add(c);
            return c;
        }

        public static void print(object message) => Console.WriteLine(message);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;

        // Runs the routine on to its next yield once what it waits for is over; it ends with its object.
        internal void Step()
        {
            if (routine.Current is WaitForSeconds w && (w.seconds -= Time.deltaTime) > 0) return;
            if (routine.Current is AsyncOperation a && !a.isDone) return;
            if (!owner.gameObject.activeInHierarchy || !routine.MoveNext()) Engine.coroutines.Remove(this);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition, localScale = Vector3.one;
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p)
        {
            if (parent == null) Engine.roots.Remove(gameObject); else parent.children.Remove(this);
            parent = p;
            if (p == null) Engine.roots.Add(gameObject); else p.children.Add(this);
        }
    }

    public class Collider2D : Component { }

    public class AudioSource : Component
    {
        public void Play() => Console.WriteLine("sound: " + name);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    /// <summary>Each frame lasts a sixtieth of a second, scaled by timeScale.</summary>
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Every frame is a fixed sixtieth of a second times timeScale in this stub, unlike Unity,
        /// where deltaTime is the measured time of the last frame.
        /// </summary>
        public static float deltaTime => timeScale / 60;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation { public bool isDone; }

    public enum KeyCode { None, Escape }

    /// <summary>The host taps a key: it reads as pressed and released for one frame.</summary>
    public static class Input
    {
        public static KeyCode tapped;
        public static bool GetKeyDown(KeyCode key) => key == tapped;
        /// <summary>
        /// In this stub, GetKeyUp and GetKeyDown are both true in the same frame, unlike Unity,
        /// which reports the release in a later frame.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => key == tapped;
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public enum RuntimePlatform { WindowsEditor, LinuxPlayer }

    public static class Application
    {
        public static int targetFrameRate;
        public static NetworkReachability internetReachability;
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool hasQuit;
        public static string loadedLevelName;
        // The host's scene loader and the build's scene names, by index.
        public static Action<string> loader;
        public static string[] scenesInBuild;
        static string pendingName;
        static AsyncOperation pending;

        /// <summary>
        /// In this stub, Quit only sets a flag that Program's loops check, unlike Unity, which
        /// closes the player.
        /// </summary>
        public static void Quit() => hasQuit = true;
        public static void LoadLevel(int index) => LoadLevel(scenesInBuild[index]);
        public static void LoadLevel(string name) => LoadLevelAsync(name);
        public static AsyncOperation LoadLevelAsync(string name) { pendingName = name; return pending = new AsyncOperation(); }

        internal static void FinishLoad()
        {
            if (pendingName == null) return;
            loadedLevelName = pendingName;
            pendingName = null;
            loader(loadedLevelName);
            pending.isDone = true;
        }
    }

    /// <summary>Kept in a file in the working directory, so progress lasts between runs.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static readonly Dictionary<string, string> prefs = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static int GetInt(string key) => HasKey(key) ? int.Parse(prefs[key]) : 0;
        public static string GetString(string key) => prefs.GetValueOrDefault(key, "");
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        /// <summary>
        /// This stub rewrites the file on every set, unlike Unity, which writes PlayerPrefs on quit
        /// or on PlayerPrefs.Save.
        /// </summary>
        public static void SetString(string key, string value) { prefs[key] = value; Save(); }
        public static void DeleteAll() { prefs.Clear(); Save(); }
        static void Save() => File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }
}
