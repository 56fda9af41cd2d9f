// A plain stand-in for the Unity engine's player loop and services: the frames, time, touch and
// key input, scenes, preferences, resources, the screen and the console. What a player would see
// or hear is printed, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The frame loop that the start (play/) drives, as Unity's player does.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, float due, Action run)> timers = new List<(MonoBehaviour, float, Action)>();
        internal static readonly List<(GameObject target, float due)> doomed = new List<(GameObject, float)>();

        /// <summary>
        /// A fresh engine: no objects, no timers, no input, time running.
        /// </summary>
        public static void Reset()
        {
            objects.ForEach(g => g.destroyed = true);
            objects.Clear();
            timers.Clear();
            doomed.Clear();
            Time.timeScale = 1f;
            Input.touches = new Touch[0];
            Input.keysDown.Clear();
            Application.isPlaying = true;
        }

        /// <summary>
        /// One frame: Awake, Start and Update of the live scripts, then the due Invokes and
        /// coroutines, the bodies' moves, the destroys and a scene load.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            if (float.IsNaN(Time.levelLoadTime))
            {
                Time.levelLoadTime = Time.time;
            }
            Wake();
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in Scripts().Where(s => s.started))
            {
                if (script.gameObject.activeInHierarchy)
                {
                    Call(script, "Update");
                }
            }
            foreach (var timer in timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToList())
            {
                timers.Remove(timer);
                if (timer.owner)
                {
                    timer.run();
                }
            }
            foreach (var body in Object.FindObjectsOfType<Rigidbody>())
            {
                body.transform.position += body.velocity * Time.deltaTime;
            }
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            foreach (var (target, due) in doomed.Where(d => d.due <= Time.time).ToList())
            {
                doomed.Remove((target, due));
                foreach (var g in objects.Where(g => Under(g, target)))
                {
                    g.destroyed = true;
                }
            }
            objects.RemoveAll(g => g.destroyed);
            timers.RemoveAll(t => !t.owner);
            SceneManager.Apply();
        }

        static bool Under(GameObject g, GameObject ancestor)
        {
            return ReferenceEquals(g, ancestor) || !ReferenceEquals(g.transform.parent, null) && Under(g.transform.parent.gameObject, ancestor);
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static void Wake()
        {
            foreach (var script in Scripts().Where(s => !s.awoken))
            {
                script.awoken = true;
                Call(script, "Awake");
            }
        }

        /// <summary>
        /// Calls a script's method by name, public or not; an exception is printed and the frame
        /// goes on. False when the script has no such method.
        /// </summary>
        internal static bool Call(MonoBehaviour script, string name, object argument = null)
        {
            var method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
            return true;
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return;
            }
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
            timers.Add((owner, Time.time + wait, () => Step(owner, routine)));
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
        internal static float levelLoadTime;

        public static float timeSinceLevelLoad => time - levelLoadTime;
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>
    /// The touches and keys of the current frame, set by the start.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    /// <summary>
    /// A portrait phone.
    /// </summary>
    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Application
    {
        public static bool isPlaying { get; internal set; } = true;

        public static void OpenURL(string url) => Debug.Log("open " + url);

        public static void Quit()
        {
            Debug.Log("quit");
            isPlaying = false;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void Save() { }
        public static void DeleteAll() => values.Clear();
    }

    /// <summary>
    /// The project has no art: each asset is a blank placeholder named after its path.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path) => GameObject.Prefab(path);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;

        public bool IsValid() => name == SceneManager.loaded;
    }

    public static class SceneManager
    {
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static int pending = -1;
        internal static string loaded;

        /// <summary>
        /// The start registers each scene by build index, with a method that builds its objects.
        /// </summary>
        public static void Register(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        public static Scene GetSceneByName(string name) => new Scene { name = name };
        public static Scene GetActiveScene() => new Scene { name = loaded };

        /// <summary>
        /// Destroys every object that DontDestroyOnLoad did not keep, then builds the new scene
        /// and wakes its scripts.
        /// </summary>
        internal static void Apply()
        {
            if (pending < 0)
            {
                return;
            }
            var (name, build) = scenes[pending];
            pending = -1;
            foreach (var g in Engine.objects)
            {
                var root = g;
                while (root.transform.parent != null)
                {
                    root = root.transform.parent.gameObject;
                }
                g.destroyed |= !root.kept;
            }
            Engine.objects.RemoveAll(g => g.destroyed);
            loaded = name;
            Time.levelLoadTime = float.NaN;
            Debug.Log("load scene " + name);
            build();
            Engine.Wake();
        }
    }
}
