// A plain stand-in for the Unity engine, not the engine itself: the frames, input, time, resources and scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The loaded scene and its frames, driven by the start: Start once for each new behaviour,
    /// the mouse messages, Update for all, then the coroutines whose wait is over.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static readonly List<KeyValuePair<IEnumerator, double>> routines = new List<KeyValuePair<IEnumerator, double>>();
        private static GameObject hovered;
        private static double time;
        internal static string sceneToLoad;

        /// <summary>
        /// The object the pointer is over, or null; it gets mouse messages only while its
        /// BoxCollider2D is enabled.
        /// </summary>
        public static GameObject pointer;
        public static string sceneName;

        /// <summary>
        /// Drops the loaded scene's objects and builds the scene of that name.
        /// </summary>
        public static void Load(string name)
        {
            objects.Clear();
            behaviours.Clear();
            started.Clear();
            routines.Clear();
            pointer = null;
            hovered = null;
            sceneToLoad = null;
            sceneName = name;
            SceneManagement.SceneManager.scenes[name]();
        }

        /// <summary>
        /// Runs one frame of that length; a key or the mouse button goes down in this frame alone.
        /// </summary>
        public static void Frame(float deltaTime, bool keyDown = false, bool mouseDown = false)
        {
            time += deltaTime;
            Time.deltaTime = deltaTime;
            Input.anyKeyDown = keyDown || mouseDown;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (started.Add(behaviour))
                {
                    Send(behaviour, "Start");
                }
            }
            BoxCollider2D collider = pointer == null ? null : pointer.GetComponent<BoxCollider2D>();
            GameObject hit = collider != null && collider.enabled ? pointer : null;
            if (hit != hovered)
            {
                Send(hovered, "OnMouseExit");
                Send(hit, "OnMouseEnter");
                hovered = hit;
            }
            if (mouseDown)
            {
                Send(hit, "OnMouseDown");
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                Send(behaviour, "Update");
            }
            // The tolerance keeps float frame lengths added up from waking a routine a frame late.
            foreach (KeyValuePair<IEnumerator, double> routine in routines.ToArray())
            {
                if (time >= routine.Value - 1e-6)
                {
                    routines.Remove(routine);
                    Run(routine.Key);
                }
            }
            Input.anyKeyDown = false;
            if (sceneToLoad != null)
            {
                Load(sceneToLoad);
            }
        }

        /// <summary>
        /// Runs a routine up to its next yield, and has it wait for its WaitForSeconds.
        /// </summary>
        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                routines.Add(new KeyValuePair<IEnumerator, double>(routine, time + (wait == null ? 0 : wait.seconds)));
            }
        }

        private static void Send(GameObject target, string message)
        {
            if (target != null)
            {
                foreach (Component component in target.components.ToArray())
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        Send(behaviour, message);
                    }
                }
            }
        }

        private static void Send(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Input
    {
        /// <summary>
        /// True in the one frame in which a key or mouse button went down.
        /// </summary>
        public static bool anyKeyDown { get; internal set; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// An int from min up to max, max excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        /// <summary>
        /// Only sprites are served: the Sprite of the image of that name in Resources/ beside the
        /// program, the same object every time, or null where there is no such file.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!sprites.TryGetValue(path, out Sprite sprite))
            {
                bool found = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"));
                sprite = found ? new Sprite { name = path } : null;
                sprites[path] = sprite;
            }
            return sprite;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(int min, int max)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene builders by name, handed in by the start.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>
        /// After the current frame, the loaded scene's objects are dropped and this one is built.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }
    }
}
