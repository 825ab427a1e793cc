// Stand-in for Unity's player loop and scene loading (not Unity API): loads a view file as the scene,
// runs Awake in its order, then each frame Start, Update, the tweens and LateUpdate.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Component> all = new List<Component>();

        /// <summary>
        /// Loads Resources/name.view as the only scene, after destroying the one before; edit may
        /// change the view's text first (the inspector's part, as for the GameDebug switches).
        /// </summary>
        public static void LoadScene(string name, Func<string, string> edit = null)
        {
            foreach (Transform root in roots.ToList())
                Object.Destroy(root.gameObject);
            all.Clear();
            DG.Tweening.Tweener.tweens.Clear();
            Time.timeScale = 1;
            AudioListener.volume = 1;
            string text = File.ReadAllText(Path.Combine(Resources.Folder, name + ".view"));
            View.Load(edit == null ? text : edit(text), true);
        }

        /// <summary>A tap on the screen, seen by Input in the next frame.</summary>
        public static void Tap() => Input.tapped = true;

        public static void Frame(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            all.RemoveAll(c => c.destroyed);
            Component[] live = all.ToArray();
            foreach (Component c in live)
                if (Ready(c) && !c.started)
                {
                    c.started = true;
                    Send(c, "Start");
                }
            foreach (Component c in live)
                if (Ready(c) && c.started)
                    Send(c, "Update");
            DG.Tweening.Tweener.UpdateAll(Time.deltaTime);
            foreach (Component c in live)
                if (Ready(c) && c.started)
                    Send(c, "LateUpdate");
            Input.tapped = false;
        }

        private static bool Ready(Component c) => !c.destroyed && c.awoken && c.gameObject.activeInHierarchy;

        /// <summary>Awake for every component of the scene that is active and not awake yet.</summary>
        internal static void Wake()
        {
            foreach (Component c in all.ToArray())
                if (!c.awoken && !c.destroyed && c.gameObject.activeInHierarchy)
                {
                    c.awoken = true;
                    Send(c, "Awake");
                }
        }

        private static void Send(Component c, string message)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    m.Invoke(c, null);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Reads the plain view files that stand in for Unity's scene and prefab files, an object a line:
    /// "path : Component field=value Component ...". "inactive" leaves the object switched off, a
    /// field is set on the component before it, and a value "@path" refers to another object of
    /// the view, or to its component of the field's type.
    /// </summary>
    internal static class View
    {
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static GameObject Load(string text, bool inScene)
        {
            var objects = new Dictionary<string, GameObject>();
            var made = new List<Component>();
            var fields = new List<(Component, string, string)>();
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                if (line == "" || line.StartsWith("#"))
                    continue;
                int colon = line.IndexOf(" : ");
                string path = colon < 0 ? line : line.Substring(0, colon);
                int slash = path.LastIndexOf('/');
                GameObject go = new GameObject(path.Substring(slash + 1), false);
                if (slash >= 0)
                    go.transform.SetParent(objects[path.Substring(0, slash)].transform, false);
                objects[path] = go;
                Component current = null;
                string[] words = colon < 0 ? new string[0] : line.Substring(colon + 3).Split(' ', StringSplitOptions.RemoveEmptyEntries);
                foreach (string word in words)
                {
                    int eq = word.IndexOf('=');
                    if (word == "inactive")
                        go.SetActive(false);
                    else if (eq > 0)
                        fields.Add((current, word.Substring(0, eq), word.Substring(eq + 1)));
                    else
                        made.Add(current = go.AddComponent(TypeOf(word)));
                }
            }
            foreach (var (c, field, value) in fields)
                Set(c, field, value, objects);

            GameObject[] roots = objects.Values.Where(o => o.transform.parent == null).ToArray();
            if (inScene)
            {
                Engine.roots.AddRange(roots.Select(r => r.transform));
                Engine.all.AddRange(made);
                Engine.Wake();
            }
            roots[0].viewText = text;
            return roots[0];
        }

        internal static GameObject Instantiate(GameObject original) => Load(original.viewText, true);

        private static void Set(Component c, string field, string value, Dictionary<string, GameObject> objects)
        {
            FieldInfo f = c.GetType().GetField(field);
            PropertyInfo p = c.GetType().GetProperty(field);
            Type type = f != null ? f.FieldType : p.PropertyType;
            object v;
            if (value.StartsWith("@"))
                v = type == typeof(GameObject) ? objects[value.Substring(1)] : (object)objects[value.Substring(1)].GetComponent(type);
            else if (type.IsEnum)
                v = Enum.Parse(type, value);
            else
                v = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            if (f != null)
                f.SetValue(c, v);
            else
                p.SetValue(c, v);
        }

        private static Type TypeOf(string name)
        {
            if (!types.ContainsKey(name))
            {
                try { Assembly.Load("Assembly-CSharp"); } catch (IOException) { }
                Assembly stubs = typeof(Component).Assembly;
                types[name] = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => a == stubs || a.GetReferencedAssemblies().Any(n => n.Name == stubs.GetName().Name))
                    .SelectMany(a => a.GetTypes())
                    .First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
            }
            return types[name];
        }
    }
}
