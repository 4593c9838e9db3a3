// Stand-in for the Unity engine (not rebuilt): the objects, components and maths that the scripts
// call, in Unity 4's API. No physics, rendering or audio mixing; see UnityHost.cs for frames and input.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public static Vector4 zero => new Vector4();
    }

    /// <summary>A rotation kept as its Euler angles.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp(float v, float min, float max) => Math.Clamp(v, min, max);
    }

    public static class Random
    {
        /// <summary>
        /// With seed 1, every run produces the same sequence, unlike Unity, where the sequence
        /// differs between runs.
        /// </summary>
        static readonly System.Random random = new System.Random(1);
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>Removes a component from its object; null is a no-op.</summary>
        public static void Destroy(Object obj)
        {
            // Only components are removed, and at once. In this stub, Destroy on a GameObject does
            // nothing, unlike Unity, which destroys the object and does so at the end of the
            // frame.
            if (obj is Component c && !c.destroyed)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        public static Object FindObjectOfType(Type type) =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// This stub only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on
        /// the object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(string className) => AddComponent(Engine.TypeNamed(className));
        Component AddComponent(Type type)
        {
            // No Awake or OnEnable is called here, unlike Unity, which runs them inside
            // AddComponent; Start waits for the next Engine.Frame.
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
        public Component GetComponent(string className) => components.FirstOrDefault(c => c.GetType().Name == className);
        public IEnumerable<Component> Components => components;

        public AudioSource audio => GetComponent<AudioSource>();
        public Animation animation => GetComponent<Animation>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Camera camera => GetComponent<Camera>();
        public Collider collider => GetComponent<Collider>();

        /// <summary>Calls the method on this object's scripts, private ones too; one that returns
        /// IEnumerator starts as a coroutine. Inactive objects get no messages.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                var method = Engine.MethodOf(script.GetType(), methodName);
                if (method == null) continue;
                received = true;
                Engine.Call(script, method, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            // A missing receiver throws here, unlike Unity, where SendMessage logs an error and
            // carries on by default.
            if (!received) throw new MissingMethodException($"SendMessage {methodName} has no receiver on {name}");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Rigidbody rigidbody => gameObject.rigidbody;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(string className) => gameObject.GetComponent(className);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    /// <summary>Position is the parent's position plus localPosition; no rotation or scale in the hierarchy.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set { var keep = position; parentTransform = value; position = keep; }
        }
        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }
        public Quaternion rotation { get => Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); set => eulerAngles = value.eulerAngles; }
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public void Rotate(float x, float y, float z) => eulerAngles = eulerAngles + new Vector3(x, y, z);
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public bool Contains(Vector3 p) =>
            Math.Abs(p.x - center.x) <= size.x / 2 && Math.Abs(p.y - center.y) <= size.y / 2 && Math.Abs(p.z - center.z) <= size.z / 2;
        public override string ToString() => $"center {center} size {size}";
    }

    /// <summary>A box at its transform, size × localScale.</summary>
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;
        public Bounds bounds
        {
            get
            {
                var s = Vector3.Scale(size, transform.localScale);
                return new Bounds { center = transform.position, size = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) };
            }
        }
    }

    public class WheelCollider : Collider
    {
        public float steerAngle, motorTorque, brakeTorque, rpm;
    }

    public struct WheelHit { }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 centerOfMass, velocity;
    }

    public class AudioClip : Object { }
    public class Texture2D : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true, loop;
        public float volume = 1, pitch = 1;
        bool playing;
        float startTime;

        public bool isPlaying => playing && Time.time >= startTime;
        public void Play() => PlayDelayed(0);
        public void PlayDelayed(float delay) { playing = true; startTime = Time.time + delay; }
        public void Stop() => playing = false;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Animation : Behaviour
    {
        public string played;
        public void Play(string clipName) => played = clipName;
    }

    public static class Resources
    {
        /// <summary>Missing art and sound: a blank asset of the asked type.</summary>
        public static Object Load(string path, Type type) => (Object)Activator.CreateInstance(type);
    }

    public static class PlayerPrefs
    {
        /// <summary>What is saved on the device; the host reads and sets it.</summary>
        public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => saved.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static void SetString(string key, string value) => saved[key] = value;
    }

    public class WWW
    {
        public static string EscapeURL(string s) => Uri.EscapeDataString(s).Replace("%20", "+");
    }
}
