// Stand-in for Unity's engine (namespace UnityEngine), written for this game: only the members
// that the game and its player call, and the engine's part at run time (Awake, Start, Update,
// LateUpdate, Invoke and OnDestroy, frame by frame). It draws nothing; what a user would see or
// hear is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Unity's Object.Destroy also takes components and assets and defers the destruction to
        /// the end of the frame. This stub casts to GameObject, so anything else throws, and it
        /// destroys at once, children first, sending OnDestroy immediately.
        /// </summary>
        public static void Destroy(Object obj) { Engine.Destroy((GameObject)obj); }
        /// <summary>
        /// Does nothing here, whereas Unity keeps the object through a scene load; in this stub,
        /// Engine.Load marks every object destroyed.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { }

        public static T FindObjectOfType<T>() where T : Component
        {
            return Engine.Active().SelectMany(go => go.components).OfType<T>().FirstOrDefault();
        }

        /// <summary>A prefab here is a builder: each instance is built afresh.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)((GameObject)(Object)original).build();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal Func<GameObject> build;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        private GameObject(string name, Func<GameObject> build)
        {
            this.name = name;
            this.build = build;
        }

        /// <summary>A prefab, which is not in the scene.</summary>
        internal static GameObject Prefab(string name, Func<GameObject> build) { return new GameObject(name, build); }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Unity calls OnEnable or OnDisable, and Awake on first activation, when this changes;
        /// here only the flag is set, and components not yet awoken are woken in the next Frame's
        /// start loop.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy)
                Engine.Wake(component);
            return component;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Active().Where(go => go.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        internal bool awoken, started;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the named method after that much game time, also while inactive.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call(this, methodName, Time.time + time));
        }
    }

    /// <summary>Positions without rotation or scale: a child's position adds to its parent's.</summary>
    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).x * (a - b).x + (a - b).y * (a - b).y + (a - b).z * (a - b).z < 1e-9f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 v && this == v; }
        public override int GetHashCode() { return 0; }
        public override string ToString() { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
        public static bool operator !=(Rect a, Rect b) { return !(a == b); }
        public override bool Equals(object other) { return other is Rect r && this == r; }
        public override int GetHashCode() { return 0; }
        public override string ToString() { return $"({x:0.###}, {y:0.###}, {width:0.###}, {height:0.###})"; }
    }

    public class Texture : Object
    {
        public int width, height;

        internal Texture(string name, int width, int height) { this.name = name; this.width = width; this.height = height; }
    }

    public class AudioClip : Object
    {
        internal AudioClip(string name) { this.name = name; }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Texture> loaded = new Dictionary<string, Texture>();

        /// <summary>Loads Resources/PATH.png, its size read from its header; null where there is none.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!loaded.ContainsKey(path) && File.Exists(file))
            {
                byte[] header = new byte[24];
                using (FileStream stream = File.OpenRead(file))
                    stream.ReadExactly(header);
                loaded[path] = new Texture(path, BigEndian(header, 16), BigEndian(header, 20));
            }
            // Only PNG textures load here, so any other type, such as AudioClip, gives null from
            // the cast, whereas Unity's Resources.Load returns assets of any type; a missing path
            // gives null in both.
            return loaded.TryGetValue(path, out Texture texture) ? texture as T : null;
        }

        private static int BigEndian(byte[] bytes, int at) { return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3]; }
    }

    /// <summary>Kept in the file PlayerPrefs.txt in the working directory, written on each change.</summary>
    public static class PlayerPrefs
    {
        internal const string File = "PlayerPrefs.txt";
        private static Dictionary<string, string> values;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = System.IO.File.Exists(File)
                        ? System.IO.File.ReadAllLines(File).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1])
                        : new Dictionary<string, string>();
                return values;
            }
        }

        internal static void Reload() { values = null; }

        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string value) ? value : defaultValue; }
        public static int GetInt(string key, int defaultValue) { return int.TryParse(GetString(key, null), out int value) ? value : defaultValue; }
        public static void SetString(string key, string value) { Values[key] = value; Save(); }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
        public static void Save() { System.IO.File.WriteAllLines(File, Values.Select(pair => pair.Key + "\t" + pair.Value)); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time { get { return (float)Engine.time; } }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() { Engine.Hear("plays " + clip?.name); }
        public void PlayOneShot(AudioClip sound) { Engine.Hear("plays " + sound?.name); }
        public void Stop() { Engine.Hear("stops " + clip?.name); }
    }

    public class ParticleEmitter : Component
    {
        private bool emitting;

        public bool emit
        {
            get { return emitting; }
            set
            {
                if (value != emitting)
                    Console.WriteLine($"[particles] {gameObject.name} {(value ? "on" : "off")}");
                emitting = value;
            }
        }
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 1;

        /// <summary>The first active, enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return Engine.Active().Where(go => go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        /// <summary>Orthographic: the view is 2 * orthographicSize high, centred on the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixelWidth = Screen.width * rect.width, pixelHeight = Screen.height * rect.height;
            Vector3 offset = position - transform.position;
            return new Vector3(Screen.width * rect.x + pixelWidth / 2 + offset.x * pixelHeight / (2 * orthographicSize),
                Screen.height * rect.y + pixelHeight / 2 + offset.y * pixelHeight / (2 * orthographicSize), offset.z);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }
    }

    public class WWW
    {
        /// <summary>URL-encodes the text, spaces as '+'.</summary>
        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
    }

    public class ExecuteInEditMode : Attribute { }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// Ignored here; in Unity, adding a component with this attribute also adds the named
        /// component when the object lacks it.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    /// <summary>
    /// The engine's part at run time: the scene's objects, the pending Invokes and the frame loop.
    /// </summary>
    internal static class Engine
    {
        internal record Call(MonoBehaviour target, string method, float due);

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        private static readonly List<Action> later = new List<Action>();
        internal static double time;

        internal static IEnumerable<GameObject> Active() { return objects.Where(go => go.activeInHierarchy).ToList(); }

        /// <summary>Starts anew, as a restart of the game: an empty scene at time 0, PlayerPrefs read again.</summary>
        internal static void Load()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            invokes.Clear();
            later.Clear();
            time = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            PlayerPrefs.Reload();
        }

        /// <summary>Runs the action at the start of the next frame, as an answer that comes later.</summary>
        internal static void Later(Action action) { later.Add(action); }

        internal static void Hear(string what)
        {
            if (AudioListener.volume > 0)
                Console.WriteLine("[sound] " + what);
        }

        internal static void Wake(Component component)
        {
            component.awoken = true;
            Send(component, "Awake");
        }

        internal static void Destroy(GameObject go)
        {
            foreach (Transform child in go.transform)
                Destroy(child.gameObject);
            go.transform.parent = null;
            objects.Remove(go);
            go.destroyed = true;
            foreach (Component component in go.components)
            {
                component.destroyed = true;
                Send(component, "OnDestroy");
            }
        }

        /// <summary>One frame of dt seconds, scaled by Time.timeScale.</summary>
        internal static void Frame(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            List<Action> answers = later.ToList();
            later.Clear();
            answers.ForEach(answer => answer());

            List<Behaviour> fresh;
            while ((fresh = Running().Where(b => !b.started).ToList()).Count > 0)
                foreach (Behaviour behaviour in fresh)
                {
                    if (!behaviour.awoken)
                        Wake(behaviour);
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            foreach (Behaviour behaviour in Running().Where(b => b.started))
                Send(behaviour, "Update");
            foreach (Call call in invokes.Where(c => c.due <= time + 1e-4).OrderBy(c => c.due).ToList())
            {
                invokes.Remove(call);
                if (!call.target.destroyed)
                    Send(call.target, call.method);
            }
            foreach (Behaviour behaviour in Running().Where(b => b.started))
                Send(behaviour, "LateUpdate");
        }

        private static List<Behaviour> Running()
        {
            return Active().SelectMany(go => go.components).OfType<Behaviour>().Where(b => b.enabled && !b.destroyed).ToList();
        }

        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Calls the named method without arguments, whatever its access, where the object has one.</summary>
        internal static void Send(object target, string method)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo info))
            {
                for (Type t = type; t != null && info == null; t = t.BaseType)
                    info = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, method)] = info;
            }
            try
            {
                info?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                // As the engine does, the fault is logged and the frame goes on.
                Console.WriteLine($"[error] {type.Name}.{method}: {e.InnerException}");
            }
        }
    }
}
