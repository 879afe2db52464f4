// Stand-in for the part of the Unity engine that the scripts call. It is not Unity: it draws nothing,
// keeps the objects of one scene at a time, and runs Unity's frame order (Awake, OnEnable, Start,
// Update, coroutines, destroys, then a requested scene load). Members marked "stand-in's own" are not
// Unity's: they let the example do the player's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Only a GameObject can be destroyed in this stub; Unity's Destroy also takes a component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.toDestroy.Add((GameObject)obj);
        public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;
        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        /// <summary>
        /// Returns nothing and starts even on an inactive object, whereas Unity returns a Coroutine
        /// and refuses, with an error, on an inactive object.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public Transform transform { get; }
        public bool activeSelf { get; private set; }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // Unity's constructor takes a name only; the parent and the active flag are the stand-in's own.
        public GameObject(string name, GameObject parent = null, bool active = true)
        {
            this.name = name;
            activeSelf = active;
            transform = new Transform { gameObject = this, parent = parent?.transform };
            components.Add(transform);
            parent?.transform.children.Add(transform);
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (!Engine.building && activeInHierarchy && component is MonoBehaviour script)
            {
                Engine.Wake(script);
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (Engine.building || was == activeInHierarchy) return;
            // Turning an object off here stops the coroutines under it but calls no OnDisable,
            // which Unity does call.
            if (value) Engine.Enable(this);
            else Engine.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; internal set; }
        /// <summary>
        /// Matches direct children by name only; Unity's Find also takes a path such as "a/b".
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class Camera : Component
    {
        public bool orthographic;
        public float orthographicSize = 5;
        public float fieldOfView = 60;
    }

    public class Animation : Component
    {
        /// <summary>
        /// Prints the name instead of playing anything; Unity's Play also returns a bool.
        /// </summary>
        public void Play(string animation) => Console.WriteLine("animation " + animation + " plays");
    }

    public class AudioClip : Object { }

    // No sound device: nothing plays.
    public class AudioSource : Component
    {
        public bool isPlaying => false;
        public void PlayOneShot(AudioClip clip) { }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Mathf
    {
        public static float Max(float a, float b) => Math.Max(a, b);
        /// <summary>
        /// Math.Clamp throws when min &gt; max, while Unity's Mathf.Clamp returns a value instead.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    }

    public struct Ray { }
    public struct RaycastHit { }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
    }

    public static class Input
    {
        // Stand-in's own: what the player does in the coming frame.
        public static KeyCode? key;
        public static Touch[] touches = new Touch[0];

        public static bool GetKeyDown(KeyCode code) => key == code;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    // Kept in memory, read from PlayerPrefs.txt in the working folder on first use, written back by Save.
    public static class PlayerPrefs
    {
        const string Path = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= System.IO.File.Exists(Path)
            ? System.IO.File.ReadLines(Path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save() => System.IO.File.WriteAllLines(Path, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Application
    {
        public static string loadedLevelName => Engine.scenes[Engine.scene];
        public static void LoadLevel(string name) => Engine.Request(name);
        /// <summary>
        /// Prints the address instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("opens " + url);
    }

    // Stand-in's own: the player loop that Unity runs.
    public static class Engine
    {
        public const double FrameTime = 1 / 60.0;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, Func<bool> ready)> routines =
            new List<(MonoBehaviour, IEnumerator, Func<bool>)>();
        internal static bool building;
        internal static string[] scenes;
        internal static int scene = -1;
        static Action<string> build;
        static string pending;
        static double time;
        static int frame;

        public static IReadOnlyList<GameObject> Objects => objects;
        public static int Loads { get; private set; }

        // Starts the game anew: whatever ran before is destroyed, then scene 0 loads and runs a frame.
        public static void Start(string[] buildList, Action<string> builder)
        {
            objects.Where(o => o.transform.parent == null).ToList().ForEach(Kill);
            routines.Clear();
            toDestroy.Clear();
            Time.timeScale = 1;
            (scenes, build) = (buildList, builder);
            Load(buildList[0]);
            Frame();
        }

        public static void Frame()
        {
            frame++;
            time += FrameTime * Time.timeScale;
            foreach (var script in Running())
            {
                if (!script.started && Live(script)) { script.started = true; Call(script, "Start"); }
            }
            foreach (var script in Running())
            {
                if (script.started && Live(script)) Call(script, "Update");
            }
            foreach (var r in routines.ToList())
            {
                if (r.ready() && routines.Remove(r)) Step(r.owner, r.routine);
            }
            toDestroy.Distinct().ToList().ForEach(Kill);
            toDestroy.Clear();
            if (pending != null) Load(pending);
            (Input.key, Input.touches) = (null, new Touch[0]);
        }

        // Calls a script's method of that name that takes nothing, private or public, as Unity does.
        public static bool Call(MonoBehaviour script, string method)
        {
            var found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                found?.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
            return found != null;
        }

        internal static void Request(string name)
        {
            if (scenes.Contains(name)) pending = name;
            else Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            var wait = routine.Current as WaitForSeconds;
            int from = frame;
            double until = wait == null ? 0 : time + wait.seconds - 1e-4;
            routines.Add((owner, routine, () => wait == null ? frame > from : time >= until));
        }

        internal static void Wake(MonoBehaviour script)
        {
            if (!script.awake) { script.awake = true; Call(script, "Awake"); }
            Call(script, "OnEnable");
        }

        internal static void Enable(GameObject gameObject)
        {
            gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(Wake);
            foreach (Transform child in gameObject.transform)
            {
                if (child.gameObject.activeSelf) Enable(child.gameObject);
            }
        }

        static List<MonoBehaviour> Running() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static bool Live(MonoBehaviour script) => !script.destroyed && script.gameObject.activeInHierarchy;

        static void Load(string name)
        {
            pending = null;
            objects.Where(o => o.transform.parent == null && !o.kept).ToList().ForEach(Kill);
            int first = objects.Count;
            scene = Array.IndexOf(scenes, name);
            Loads++;
            building = true;
            build(name);
            building = false;
            objects.Skip(first).Where(o => o.transform.parent == null && o.activeSelf).ToList().ForEach(Enable);
        }

        static void Kill(GameObject gameObject)
        {
            if (gameObject.destroyed) return;
            foreach (Transform child in gameObject.transform) Kill(child.gameObject);
            gameObject.destroyed = true;
            gameObject.transform.parent?.children.Remove(gameObject.transform);
            objects.Remove(gameObject);
            routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, gameObject));
            foreach (var component in gameObject.components)
            {
                component.destroyed = true;
                // Unity calls OnDisable before OnDestroy on enabled scripts; no OnDisable is
                // called here.
                if (component is MonoBehaviour script && script.awake) Call(script, "OnDestroy");
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene, name = Engine.scenes[Engine.scene] };
        public static void LoadScene(string name) => Engine.Request(name);
    }
}

// Only named by a using in ManuSceneScript.cs; a namespace from another assembly needs a type to exist.
namespace UnityEngine.Advertisements
{
    internal class Advertisement { }
}
