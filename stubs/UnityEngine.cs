// Stand-in for the Unity engine (namespace UnityEngine): only the objects, components and calls that
// the game's scripts make. No rendering, no physics, no audio output; the player loop is in Engine.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            if (a is null || b is null)
                return (a is null || a.destroyed) && (b is null || b.destroyed);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object o) => ReferenceEquals(this, o);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Destruction takes effect at once here, so the object leaves the hierarchy and compares
        /// equal to null on the very next line. Unity delays destroying until after the current
        /// Update loop.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject go)
            {
                go.transform.Detach();
                foreach (Transform t in go.transform.Subtree())
                {
                    t.destroyed = t.gameObject.destroyed = true;
                    t.gameObject.components.ForEach(c => c.destroyed = true);
                }
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        // The stand-in plays one scene per run, so nothing is unloaded that could be kept.
        public static void DontDestroyOnLoad(Object o) { }

        /// <summary>
        /// Only a GameObject can be copied here, and any other Object fails the cast with
        /// InvalidCastException. Unity's Instantiate also clones single components and assets.
        /// </summary>
        public static Object Instantiate(Object original) => View.Instantiate((GameObject)original);

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.roots.SelectMany(r => r.Subtree()).Where(t => t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components).OfType<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        // A prefab's objects are made outside the scene: they never wake or update.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (inScene)
                Engine.roots.Add(transform);
        }

        // The view file text a prefab was made from, for Instantiate.
        internal string viewText;

        private bool inScene => !destroyed && Engine.roots.Contains(transform.root);

        public bool activeInHierarchy => activeSelf && (transform.parent == null ? inScene : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
                Engine.Wake();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (inScene)
            {
                Engine.all.Add(c);
                Engine.Wake();
            }
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// Only each object's own name is compared, so a name holding '/' never matches here.
        /// Unity's GameObject.Find follows such a name as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (Transform t in Engine.roots.SelectMany(r => r.Subtree()))
                if (t.gameObject.activeInHierarchy && t.name == name)
                    return t.gameObject;
            return null;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class MonoBehaviour : Component { }

    public class ScriptableObject : Object { }

    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Transform root => parent == null ? this : parent.root;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        // Positions add up along the parents; rotation and scale are each object's own.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Quaternion rotation { get => localRotation; set => localRotation = value; }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null)
                    return null;
            }
            return t;
        }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            bool inScene = Engine.roots.Contains(root);
            Detach();
            parent = p;
            if (p != null)
                p.children.Add(this);
            else if (inScene)
                Engine.roots.Add(this);
            if (worldPositionStays)
                position = world;
        }

        internal void Detach()
        {
            if (parent != null)
                parent.children.Remove(this);
            Engine.roots.Remove(this);
            parent = null;
        }

        public void Rotate(Vector3 eulers) => localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers);

        internal IEnumerable<Transform> Subtree() => new[] { this }.Concat(children.ToList().SelectMany(c => c.Subtree()));
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    // Kept as Euler angles: the stand-in only turns objects, it never composes rotations.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();

        public static Quaternion Euler(float x, float y, float z) => Euler(new Vector3(x, y, z));

        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = new Vector3(euler.x % 360, euler.y % 360, euler.z % 360) };
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);

        public static int FloorToInt(float f) => (int)Math.Floor(f);

        public static float Sin(float f) => (float)Math.Sin(f);

        public static float Max(float a, float b) => Math.Max(a, b);

        public static float Min(float a, float b) => Math.Min(a, b);

        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        // The int form leaves out its upper bound, as Unity's does.
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1;

        internal static float unscaledDeltaTime;

        public static float deltaTime => unscaledDeltaTime * timeScale;
    }

    public static class Input
    {
        internal static bool tapped;

        public static bool GetMouseButtonDown(int button) => tapped && button == 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        // Setting: GUNGAME_DATA names the device's storage folder (default: ./data).
        public static string persistentDataPath =>
            Directory.CreateDirectory(Path.GetFullPath(Environment.GetEnvironmentVariable("GUNGAME_DATA") ?? "data")).FullName;
    }

    // Kept as JSON in PlayerPrefs.json in the storage folder, written on every change.
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> prefs;
        private static string loadedFile;

        private static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        private static Dictionary<string, string> Prefs
        {
            get
            {
                string file = File;
                if (loadedFile != file)
                {
                    loadedFile = file;
                    prefs = System.IO.File.Exists(file)
                        ? JsonConvert.DeserializeObject<Dictionary<string, string>>(System.IO.File.ReadAllText(file))
                        : new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        private static void Save() => System.IO.File.WriteAllText(File, JsonConvert.SerializeObject(Prefs));

        public static bool HasKey(string key) => Prefs.ContainsKey(key);

        public static int GetInt(string key) => HasKey(key) ? int.Parse(Prefs[key], CultureInfo.InvariantCulture) : 0;

        public static string GetString(string key) => HasKey(key) ? Prefs[key] : "";

        public static void SetInt(string key, int value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }
    }

    // Assets come from the Resources folder beside the program: .view files are prefabs,
    // .json files hold ScriptableObject data, any other file is a named placeholder (sound, sprite).
    public static class Resources
    {
        internal static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type type)
        {
            string dir = Path.GetDirectoryName(Path.Combine(Folder, path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null)
                return null;
            if (file.EndsWith(".view"))
                return View.Load(File.ReadAllText(file), false);
            if (file.EndsWith(".json"))
                return (Object)JsonConvert.DeserializeObject(File.ReadAllText(file), type);
            // Any other file gives a new, empty object of the asked type, named after the file and
            // holding none of its contents. When only Object is asked for, that object is an
            // AudioClip. Unity loads the asset itself from the file.
            Object asset = (Object)Activator.CreateInstance(type == typeof(Object) ? typeof(AudioClip) : type);
            asset.name = Path.GetFileNameWithoutExtension(file);
            return asset;
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Camera : MonoBehaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// Fixed at 1 here, while Unity works out a camera's aspect from the screen's width and
        /// height unless it is set.
        /// </summary>
        public float aspect = 1;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
    }

    public class ParticleSystem : Component
    {
        // How often it played: nothing is drawn.
        public int playCount;

        public void Play() => playCount++;
    }

    public class Animator : MonoBehaviour
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    // No sound device: a played clip is written to the console while it could be heard.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;

        public void Play()
        {
            if (clip != null && volume > 0 && AudioListener.volume > 0)
                Debug.Log("(sound " + clip.name + ")");
        }
    }
}
