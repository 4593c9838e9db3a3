// Stand-in for the Unity engine (not rebuilt): frames, coroutines, scene loads, input, cameras and
// raycasts, plus Engine, the small host part that the example and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>The host's side: the scene registry, frames and the list of every object.</summary>
    public static class Engine
    {
        /// <summary>Every object of the loaded scene, inactive ones too, in creation order.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>The builders of scenes 0, 1, 2…, which Application.LoadLevel runs.</summary>
        public static readonly List<Action> scenes = new List<Action>();
        public static readonly List<string> openedURLs = new List<string>();
        public static bool quit;
        internal static int levelToLoad = -1;
        static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>A fresh device: no objects, saved values, input or store state.</summary>
        public static void Reset()
        {
            objects.Clear(); routines.Clear(); openedURLs.Clear(); PlayerPrefs.saved.Clear();
            quit = false; levelToLoad = -1;
            Time.timeScale = 1; Time.time = 0; AudioListener.pause = false;
            Input.Reset();
            Application.platform = RuntimePlatform.Android;
            Soomla.Store.StoreEvents.Reset();
            GSSdk.Instance = new GSSdk();
        }

        public static GameObject Lookup(string name) => objects.FirstOrDefault(o => o.name == name);

        public static void LoadLevel(int level)
        {
            levelToLoad = -1;
            objects.Clear();
            routines.Clear();
            Time.timeSinceLevelLoad = 0;
            Application.loadedLevel = level;
            scenes[level]();
            Console.WriteLine("Loaded level " + level);
        }

        /// <summary>One frame of 1/60 s scaled time: Start where due, Update, coroutines, then a pending level load.</summary>
        public static void Frame()
        {
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            var due = routines.ToList();
            var scripts = objects.SelectMany(o => o.Components.OfType<MonoBehaviour>()).ToList();
            foreach (var s in scripts.Where(s => Live(s) && !s.started))
            {
                s.started = true;
                Message(s, "Start");
            }
            foreach (var s in scripts.Where(s => Live(s) && s.started)) Message(s, "Update");
            // Only WaitForSeconds delays a coroutine. Any other yielded value, including a nested
            // coroutine, resumes on the next frame, unlike Unity, which waits for a nested routine
            // or for the end of the frame.
            foreach (var r in due.Where(routines.Contains))
            {
                // A coroutine is also dropped when its owner is disabled, unlike Unity, where
                // disabling a MonoBehaviour leaves its coroutines running.
                if (!Live(r.owner)) routines.Remove(r);
                else if (!(r.routine.Current is WaitForSeconds w && Time.time < w.until)) Step(r.owner, r.routine);
            }
            Input.EndFrame();
            if (levelToLoad >= 0) LoadLevel(levelToLoad);
        }

        static bool Live(MonoBehaviour s) => !s.destroyed && s.enabled && s.gameObject.activeInHierarchy;

        static void Message(MonoBehaviour s, string name)
        {
            var method = MethodOf(s.GetType(), name);
            if (method != null) Call(s, method, null);
        }

        internal static MethodInfo MethodOf(Type type, string name)
        {
            for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(name, AnyInstance);
                if (method != null) return method;
            }
            return null;
        }

        internal static void Call(MonoBehaviour script, MethodInfo method, object[] args)
        {
            try
            {
                if (method.Invoke(script, args) is IEnumerator routine) StartCoroutine(script, routine);
            }
            catch (TargetInvocationException e)
            {
                // The script's own exception is rethrown and ends the frame, unlike Unity, which
                // logs an exception from a script callback and keeps running the frame.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            routines.Add((owner, routine));
            Step(owner, routine);
        }

        static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) routines.Remove((owner, routine));
            else if (routine.Current is WaitForSeconds w) w.until = Time.time + w.seconds;
        }

        internal static Type TypeNamed(string name) =>
            AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a == typeof(Component).Assembly || a.GetReferencedAssemblies().Any(n => n.Name == "UnityEngine"))
                .SelectMany(a => a.GetTypes())
                .First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        internal float until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static int loadedLevel { get; internal set; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int level) => Engine.levelToLoad = level;
        public static void Quit() => Engine.quit = true;
        public static void OpenURL(string url)
        {
            Engine.openedURLs.Add(url);
            Console.WriteLine("OpenURL " + url);
        }
    }

    public enum KeyCode { Escape = 27 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Input as the host sets it for the next frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static Vector3 acceleration;
        public static readonly List<Touch> touches = new List<Touch>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static bool mouseHeldBefore;

        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseHeld && !mouseHeldBefore;
        public static bool GetMouseButtonUp(int button) => button == 0 && !mouseHeld && mouseHeldBefore;

        /// <summary>Sets finger's touch for the next frame; after it, a lifted finger is gone and the others are held.</summary>
        public static void SetTouch(int finger, TouchPhase phase, float x, float y)
        {
            touches.RemoveAll(t => t.fingerId == finger);
            touches.Add(new Touch { fingerId = finger, phase = phase, position = new Vector2(x, y) });
        }

        internal static void EndFrame()
        {
            mouseHeldBefore = mouseHeld;
            keys.Clear();
            touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touches.Count; i++) touches[i] = new Touch { fingerId = touches[i].fingerId, position = touches[i].position, phase = TouchPhase.Stationary };
        }

        internal static void Reset()
        {
            mousePosition = acceleration = Vector3.zero;
            mouseHeld = mouseHeldBefore = false;
            touches.Clear();
            keys.Clear();
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    /// <summary>An orthographic camera: a screen point is a ray from (x, y, camera z) along +z.</summary>
    public class Camera : Behaviour
    {
        public static Camera[] allCameras =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components.OfType<Camera>()).Where(c => c.enabled).ToArray();
        public static int allCamerasCount => allCameras.Length;
        /// <summary>
        /// The ray ignores the camera's x, y and rotation, unlike Unity's cameras, whose rays
        /// depend on position, rotation and projection.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = new Vector3(p.x, p.y, transform.position.z), direction = Vector3.forward };
    }

    public static class Physics
    {
        /// <summary>The nearest active box collider that a ray along +z crosses.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            foreach (var c in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components.OfType<Collider>()))
            {
                var b = c.bounds;
                // The distance is measured to the box's near face along +z, and ray.direction is
                // ignored, unlike Unity's Physics.Raycast.
                float distance = b.center.z - b.size.z / 2 - ray.origin.z;
                if (Math.Abs(ray.origin.x - b.center.x) <= b.size.x / 2 && Math.Abs(ray.origin.y - b.center.y) <= b.size.y / 2
                    && b.center.z + b.size.z / 2 >= ray.origin.z && (hit.collider == null || distance < hit.distance))
                    hit = new RaycastHit { collider = c, distance = distance };
            }
            return hit.collider != null;
        }
    }
}
